/*
 * Declares the drag side of part sliding: begin, drag and end handlers that take
 * SRVLCustomEventData. It has the same callback-data and keyed action dictionary members as
 * ISRMoveManipulate, but no OnDown or Init.
 */
using System;
using System.Collections.Generic;
using SRDevice.VLEventSystems;
using UnityEngine;

namespace SRInputInteractiveLib
{
    public interface ISRPartSliderManipute : ISRBaseManipulate
    {
        SRInteractiveData m_cCallBackInfo { set; get; }
        Dictionary<string, Action<SRInteractiveData>> dicInteractiveInfo { set; get; }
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
