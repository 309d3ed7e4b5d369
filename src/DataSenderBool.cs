/*
 * Sends its inspector-set bool through DataRouter under dataType whenever OnClick is invoked.
 */
using DataTransfer;
using UnityEngine;

public class DataSenderBool : MonoBehaviour, IDataSender
{
    public DataType dataType;
    public bool data = true;

    void Start()
    {

    }

    void OnClick()
    {
        DataRouter.SendData(dataType, data);
    }
}
