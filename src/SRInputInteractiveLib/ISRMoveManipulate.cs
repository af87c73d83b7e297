/*
 * Declares the pointer side of moving: down and drag handlers that take SRVLCustomEventData, with
 * callbacks kept under string keys.
 */
using System;
using System.Collections.Generic;
using SRInputEventSystemLib;
using SRInputPerformanceLib;
using SRInputDeviceLib;
using SRDevice.VLEventSystems;

namespace SRInputInteractiveLib
{
    public interface ISRMoveManipulate : ISRBaseManipulate
    {
        void Init();

        /// <summary>
        /// Has the same data type that the actions in dicInteractiveInfo take.
        /// </summary>
        SRInteractiveData m_cCallBackInfo { set; get; }

        Dictionary<string, Action<SRInteractiveData>> dicInteractiveInfo { set; get; }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        void OnDown(SRVLCustomEventData eventData);
        /// <summary>
        /// 开始拖拽
        /// </summary>
        void OnBeginDrag(SRVLCustomEventData eventData);
        /// <summary>
        /// 拖拽中
        /// </summary>
        void OnDrag(SRVLCustomEventData eventData);
        /// <summary>
        /// 结束拖拽
        /// </summary>
        void OnEndDrag(SRVLCustomEventData eventData);



        void process();
    }
}
