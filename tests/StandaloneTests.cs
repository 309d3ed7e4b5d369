/*
 * Tests parts of the game without ExampleGame: each test resets the engine, builds its own objects
 * and moves time with Engine.Frame, covering the pendulum, chunk placement, pooled effects, a
 * one-shot sound and the collider probes.
 */
using System.Threading.Tasks;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class StandaloneTests : GameTest
{
	/// <summary>
	/// A damage dealer that records receiver and value and spawns the success effect, letting the
	/// test trigger it directly.
	/// </summary>
	private class Hit : DamageDealer
	{
		public override void Initialize(Transform successVFX)
		{
			SetSuccessVFX(successVFX);
		}

		public override void SendDamage(GameObject reciever, float value)
		{
			_reciever = reciever;
			_value = value;
			SpawnVFX();
		}
	}

	[Theory]
	[InlineData(-3)]
	[InlineData(3)]
	public void ThePendulumStartsRecalculatesAndSwingsOnBothSides(float startX)
	{
		Engine.Reset();
		var pendulum = new PendulumStateManager(new Vector2(startX, 0), new Vector2(0, 4), 80, 0.1f, 1);
		// The first two moves run on another task under a five-second limit; the first returns the
		// start point, the second a new one.
		var moves = Task.Run(() => new[] { pendulum.Move(), pendulum.Move() });

		Assert.True(moves.Wait(5000), "the recalculation ends");
		Assert.Equal(new Vector2(startX, 0).ToString(), moves.Result[0].ToString());
		Assert.NotEqual(moves.Result[0].ToString(), moves.Result[1].ToString());
		Engine.Frame();
		Vector2 first = pendulum.Move();
		Engine.Frame();
		Vector2 second = pendulum.Move();
		// The pendulum keeps 5 from the pivot (0, 4), the start's distance: the root of 3² + 4².
		Assert.Equal(5, (second - new Vector2(0, 4)).magnitude, 3);
		Assert.NotEqual(first.ToString(), second.ToString());
		Time.timeScale = 0;
		Engine.Frame();
		Assert.Equal(second.ToString(), pendulum.Move().ToString());
	}

	[Fact]
	public void AChunkIsPlacedOnTheGridAndDestroyed()
	{
		Engine.Reset();
		var chunk = new Chunk(new GameObject("Tile"), 12);
		chunk.SetPosition(2, 3);
		var tile = chunk.chunkObject;

		// Size 12 at grid (2, 3) gives x = 24 and z = 36.
		Assert.Equal(new Vector3(24, 0, 36), tile.transform.position);
		chunk.Destroy();
		Assert.False(tile);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AnEffectSpawnedAtTheReceiverGoesWhenItsParticlesAreGone(bool onlyDeactivate)
	{
		Engine.Reset();
		PoolManager.Pools.Clear();
		new GameObject("Pool").AddComponent<SpawnPool>().poolName = PoolName.VISUAL_EFFECTS;
		var prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		var effect = new GameObject("Sparks");
		effect.transform.parent = prefabs.transform;
		effect.AddComponent<ParticleSystem>().duration = 0.7f;
		effect.AddComponent<CFX_AutoDespawn>().OnlyDeactivate = onlyDeactivate;
		var receiver = new GameObject("Receiver");
		receiver.transform.position = new Vector3(3, 2, 0);
		Engine.Frame();
		var hit = new Hit();
		hit.Initialize(effect.transform);

		// The effect spawns at the receiver, is still active after 50 frames and inactive after
		// 75.
		hit.SendDamage(receiver, 1);
		var spawned = Object.FindObjectsOfType<CFX_AutoDespawn>()[0].gameObject;
		Assert.Equal(receiver.transform.position, spawned.transform.position);
		for (int i = 0; i < 50; i++)
		{
			Engine.Frame();
		}
		Assert.True(spawned.activeSelf);
		for (int i = 0; i < 25; i++)
		{
			Engine.Frame();
		}
		Assert.False(spawned.activeSelf);

		// A second hit reactivates the first spawned object only when OnlyDeactivate is false.
		hit.SendDamage(receiver, 1);
		Assert.Equal(!onlyDeactivate, spawned.activeSelf);
	}

	[Fact]
	public void AOneShotSoundPlaysItsClipAndGoesWhenItEnds()
	{
		Engine.Reset();
		var source = new GameObject("Speaker").AddComponent<AudioSource>();
		var sound = new GameObject("Sound").AddComponent<DestroyAfterPlayback>();

		// The sound object gets its own playing AudioSource; the speaker's stays silent.
		sound.Init(source, new AudioClip { length = 0.09f });
		var copy = sound.GetComponent<AudioSource>();
		Assert.True(copy.playOnAwake && copy.isPlaying);
		Assert.False(source.isPlaying);
		// The object lives through four frames and is destroyed on the fifth.
		for (int i = 0; i < 4; i++)
		{
			Engine.Frame();
		}
		Assert.True(sound.gameObject);
		Engine.Frame();
		Assert.False(sound.gameObject);
	}

	[Fact]
	public void TheProbesLogTriggersAndTheGroundUnderThem()
	{
		Engine.Reset();
		var tester = new GameObject("Tester").AddComponent<ColliderTester>();
		var ground = new GameObject("Ground").AddComponent<BoxCollider2D>();
		// A 10 by 1 box centred at y = -0.5 puts the ground's top at y = 0.
		ground.size = new Vector2(10, 1);
		ground.transform.position = new Vector3(0, -0.5f, 0);
		var body = new GameObject("Body");
		body.layer = LayerMask.NameToLayer(PhysicalLayers.PLAYER);
		body.AddComponent<BoxCollider2D>();
		body.AddComponent<CirclecastTest>();

		Assert.Contains("ColliderTester > Collider entered", Logged(() => tester.gameObject.SendMessage("OnTriggerEnter2D", ground)));
		body.transform.position = new Vector3(0, 0.6f, 0);
		// At y = 0.6 no angle is logged; at 0.3 it is 0, fitting the stub cast's normal (0, 1) off
		// a flat top.
		Assert.DoesNotContain("Angle normal", Logged(Engine.Frame));
		body.transform.position = new Vector3(0, 0.3f, 0);
		Assert.Contains("Angle normal = 0", Logged(Engine.Frame));
	}
}
