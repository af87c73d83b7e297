/*
 * Gesture-driven drag variant, marked with the Register attribute for ISRDragManipulate and
 * "Gesture". When Agent.m_combineMoveEnabled is true, begin, drag and end go to the base class's
 * vertical handlers, so the object moves along the plane normal; otherwise they do nothing. The
 * combine interface methods are empty.
 */
using SRDevice.VLEventSystems;
using SRInputPerformanceLib;
using Autofac;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 拖动行为控制类
    /// </summary>
    [Register(typeof(ISRDragManipulate), "Gesture")]
    public class SRDragCombineManipulate : DragManipulateBase, ISRCombineDragBegin,
            ISRCombineDragMove,
            ISRCombineDragEnd
    {
        #region public function


        /// <summary>
        /// Replaces the planar begin, so no DragStart callback is raised here.
        /// </summary>
        public override void OnBeginDrag(SRVLCustomEventData eventData)
        {
            if (Agent.m_combineMoveEnabled)
            {
                this.OnVerticalBeginHandler(eventData);
            }
        }
        public void OnCombineDragBegin(SRVLCustomEventData eventData)
        {
        }

        public void OnCombineDragEnd(SRVLCustomEventData eventData)
        {
        }

        public void OnCombineDragMove(SRVLCustomEventData eventData)
        {
        }

        public override void OnDrag(SRVLCustomEventData eventData)
        {
            if (Agent.m_combineMoveEnabled)
            {
                this.OnVerticalMoveHandler(eventData);
            }
        }


        public override void OnEndDrag(SRVLCustomEventData eventData)
        {
            //Movement移动类型（Normal默认正常拖动，
            //DoubleClickMove双击拖动开启关闭，ClickMove单击开启关闭，PressMove长按开启关闭，OnlyVertical只刚性拖动）
            if (Agent.m_combineMoveEnabled)
            {
                this.OnVerticalEndHandler(eventData);
            }
        }

        #endregion
    }
}
