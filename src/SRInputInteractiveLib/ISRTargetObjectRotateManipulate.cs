/*
 * Declares begin, rotate and end handlers for target rotation; OnRotate also takes three float
 * amounts, h, v and z.
 */
using SRDevice.VLEventSystems;

namespace SRInputInteractiveLib
{
    public interface ISRTargetObjectRotateManipulate : ISRBaseManipulate
    {
        SRInteractiveData m_cCallBackInfo { set; get; }
        void OnBeginRotate(SRVLCustomEventData eventData);

        void OnEndRotate(SRVLCustomEventData eventData);

        void OnRotate(SRVLCustomEventData eventData, float h, float v, float z);
    }
}
