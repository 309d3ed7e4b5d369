/*
 * Plays one clip on an AudioSource added from a given template. Once a Timer running for the
 * clip's length expires, the object destroys its own GameObject. Update ticks the timer, so
 * nothing happens until Init has started it.
 */
using System.Reflection;
using DataTransfer;
using UnityEngine;
using UnityEngine.Assertions;
using Soomla.Store;
using Object = UnityEngine.Object;

public class DestroyAfterPlayback : MonoBehaviour
{
    public delegate void DestroyDelegate();
    public event DestroyDelegate DestroyEvent;

    private AudioSource _audioSource;
    private Timer _playbackTimer;

    void Start ()
	{
    }
	
	public void Init(AudioSource source, AudioClip clip)
	{
        // The component is added from the passed source and then fetched back, so the settings
        // below apply to the copy on this object.
        ComponentAdder.AddComponent<AudioSource>(gameObject, source);
        _audioSource = gameObject.GetComponent<AudioSource>();

        _audioSource.playOnAwake = true;
        _audioSource.clip = clip;

        // Must follow the clip assignment, since the timer reads the clip's length.
        SetUpTimer(_audioSource.clip.length);
        _audioSource.Play();
    }

	private Component CopyComponent (Component original, GameObject destination)
	{
		System.Type type = original.GetType();
		Component copy = destination.AddComponent (type);
		// Copied fields can be restricted with BindingFlags
		FieldInfo[] fields = type.GetFields(); 
		foreach (FieldInfo field in fields)
		{
			field.SetValue(copy, field.GetValue(original));
		}
		return copy;
	}

    void Init()
    {
        _audioSource = GetComponent<AudioSource>();
        
        _audioSource.playOnAwake = true;
    }

    public void SetUpTimer(float timeLimit)
    {
        _playbackTimer = new Timer();
        // The limit is the current clip's length; on expiry Dispose destroys the whole GameObject.
        _playbackTimer.onTimeUp += Dispose;
        _playbackTimer.SetTimeLimit = _audioSource.clip.length;
        _playbackTimer.StartTimer();
    }

    void Update ()
    {
        if (_playbackTimer != null)
        {
            _playbackTimer.TryTick();
        }
    }

    public AudioSource SetAudioSource
    {
        set { _audioSource = value; }
    }

    protected virtual void SendDestroyEvent()
    {
        // Copying to a local keeps a subscriber that unsubscribes between the check and the call
        // from causing a null invocation.
        DestroyDelegate handler = DestroyEvent;
        if (handler != null)
        {
            handler();
        }
    }

    private void Dispose()
    {
        Destroy(gameObject);
    }
}
