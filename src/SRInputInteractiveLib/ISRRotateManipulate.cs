/*
 * Declares the pointer side of rotating: down, up and drag handlers plus a SupportDevice setting,
 * with callback data and a dictionary of actions kept under string keys.
 */
using System;
using System.Collections.Generic;
using SRDevice.VLEventSystems;

namespace SRInputInteractiveLib
{
    public interface ISRRotateManipulate : ISRBaseManipulate
    {
        SupportDevice support { set; get; }
        /// <summary>
        /// 交互回调数据
        /// </summary>
        SRInteractiveData m_cCallBackInfo { set; get; }
        /// <summary>
        /// 共享交互数据
        /// </summary>
        Dictionary<string, Action<SRInteractiveData>> dicInteractiveInfo { set; get; }

        /// <summary>
        /// isTriggle defaults to false when a caller passes only the event data.
        /// </summary>
        void OnDown(SRVLCustomEventData eventData, bool isTriggle = false);

        void OnUp(SRVLCustomEventData eventData);

        void OnBeginDrag(SRVLCustomEventData eventData);

        void OnDrag(SRVLCustomEventData eventData);

        void OnEndDrag(SRVLCustomEventData eventData);

        void process();
    }

}
