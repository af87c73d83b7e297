using SRDevice.VLEventSystems;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// What the drag agent hands its events on to.
    /// </summary>
    public interface ISRDragManipulate : ISRBaseManipulate
    {
        void OnDown(SRVLCustomEventData eventData);

        void OnBeginDrag(SRVLCustomEventData eventData);

        void OnDrag(SRVLCustomEventData eventData);

        void OnEndDrag(SRVLCustomEventData eventData);

        void OnClick(SRVLCustomEventData eventData);

        /// <summary>
        /// Per-frame step of the follow move.
        /// </summary>
        void Move();
    }
}
