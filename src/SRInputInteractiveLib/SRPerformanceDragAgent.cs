/*
 * Fans drag, pointer, touch and combined-drag events out to the inherited manipulates collection.
 * Each handler calls the matching method only on entries that implement the matching handler
 * interface. The agent also holds the drag-plane settings, which SetDragInfo turns into area
 * bounds and, in grid mode, cell counts and a cell-rounded object size. BeginFollowMove starts
 * updates so that OnUpdate calls Move on update-handling manipulates each tick, until
 * EndFollowMove stops them. Ray layer masks are kept as a list of layer indices that is turned
 * into a bit mask after every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SRDevice.VLEventSystems;
using Autofac;
using SRInputDeviceLib;
using UnityEngine.EventSystems;
using SRInputEventSystemLib;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    [RegisterAttribute(typeof(ISRDragGridMoveComponent), "Agent")]
    public class SRPerformanceDragAgent : BaseComponentAgent<ISRDragManipulate>, ISRDragGridMoveComponent
    {
        //Grid
        public int GridNumX = 0;
        /// <summary>
        /// Cell counts along each plane axis, set only when SetDragInfo runs in grid mode. They
        /// stay 0 otherwise.
        /// </summary>
        public int GridNumY = 0;

        /// <summary>
        /// true between BeginFollowMove and EndFollowMove.
        /// </summary>
        public bool m_bSelectMove = false;

        public bool m_BeginDrag = false;
        /// <summary>
        /// The object's world position taken when BeginFollowMove is called.
        /// </summary>
        public Vector3 _SelfPlanePoint;

        public GameObject m_objcurrentDragCollider;

        /// <summary>
        /// Lower corner of the drag area in plane coordinates. In grid mode it covers whole cells
        /// only.
        /// </summary>
        public Vector2 m_v2MinPoint;

        /// <summary>
        /// Upper corner matching m_v2MinPoint.
        /// </summary>
        public Vector2 m_v2MaxPoint;

        public bool m_bStickPlane = true;

        /// <summary>
        /// In grid mode this is at least one cell and is rounded up to a whole number of cells on
        /// each axis.
        /// </summary>
        public Vector2 m_v2OjbSize;

        /// <summary>
        /// Cell size passed to SetDragInfo in grid mode.
        /// </summary>
        public Vector2 m_GridSize;

        public bool m_bGridDrag = false; // 是否格子吸附

        //触控合并拖动标记
        public bool m_combineMoveEnabled = true;

        //移动行为控制
        public DragMoveType m_nMoveType;

        #region 事件关联
        /// <summary>
        /// 保存交互信息
        /// </summary>
        public SRInteractiveData M_cCallBackInfo
        {
            get
            {
                return m_cCallBackInfo;
            }
            set
            {
                m_cCallBackInfo = value;
            }
        }
        /// <summary>
        /// 保存交互组件委托字典
        /// </summary>
        public Dictionary<string, Action<SRInteractiveData>> DicInteractiveInfo
        {
            get { return _dicInteractiveInfo; }
            set { _dicInteractiveInfo = value; }
        }
        /// <summary>
        /// 交互委托
        /// </summary>
        public Action<SRInteractiveData> M_InteractiveAction => m_InteractiveAction;
        #endregion
        public bool BeginDrag
        {
            get
            {
                return m_BeginDrag;
            }

            set
            {
                m_BeginDrag = value;
            }
        }

        private int rayMaxDistance;
        /// <summary>
        /// Every layer except layer 2, Unity's built-in Ignore Raycast layer. Any change to
        /// RayLayerMaskList replaces this value.
        /// </summary>
        private int rayLayerMask = ~(1 << 2);
        /// <summary>
        /// -1 until a layer is set through TerrainLayer.
        /// </summary>
        private int terrainLayer = -1;
        /// <summary>
        /// -1 until TriggerDistance is assigned.
        /// </summary>
        private float triggerDistance = -1;

        /// <summary>
        /// 射线属性
        /// </summary>
        public int RayMaxDistance
        {
            get
            {
                return rayMaxDistance;
            }

            set
            {
                rayMaxDistance = value;
            }
        }

        public int RayLayerMask
        {
            get
            {
                return rayLayerMask;
            }
            set
            {
                rayLayerMask = value;
            }
        }

        /// <summary>
        /// The list RayLayerMask is rebuilt from. Edit it through the add, remove and clear methods
        /// so the mask stays in step.
        /// </summary>
        public List<int> RayLayerMaskList { get; set; } = new List<int>();

        public int TerrainLayer
        {
            get
            {
                return terrainLayer;
            }
            set
            {
                // A negative value logs an error and is still stored in terrainLayer, but leaves
                // the mask list alone. A non-negative value replaces the list with that one layer,
                // so 8 gives RayLayerMask 256.
                if (value < 0) { Debug.LogError("TerrainLayer Set Error!"); }
                else
                {
                    ClearRayLayerMaskList();
                    AddRayLayerMask(value);
                }

                terrainLayer = value;
            }
        }

        /// <summary>
        /// 对象移动是否保持初始偏移
        /// </summary>
        private bool isKeepOriginalOffset = false;
        public bool IsKeepOriginalOffset
        {
            get
            {
                return isKeepOriginalOffset;
            }

            set
            {
                isKeepOriginalOffset = value;
            }
        }

        /// <summary>
        /// 触发模式下触发器比机械手末端与手掌的中点延伸距离
        /// </summary>
        public float TriggerDistance
        {
            get
            {
                return triggerDistance;
            }

            set
            {
                triggerDistance = value;
            }
        }
        
        /// <summary>
        /// 触控与鼠标拖动比例系数
        /// </summary>
        public float DeltaScale { get; set; } = 0.1f;

        /// <summary>
        /// 是否接收控制事件
        /// </summary>
        public bool EnableEventCtrl { get; set; } = true;

        public SRPerformanceDragAgent()
        {
            // Set in the constructor, so every agent starts with IgnoreGlobalEvent on.
            this.IgnoreGlobalEvent = true;
        }

        /// <summary>
        /// 拖入手柄时判断控制器与物体的位置偏移量
        /// </summary>
        public float KeeyDistance { get; set; }

        #region Function

        /// <summary>
        ///  设置拖动信息（平面以及表格化拖动）
        /// </summary>
        /// <param name="center"> 平面中心点</param>
        /// <param name="size"> 平面尺寸</param>
        /// <param name="objectsize"> 物体的尺寸</param>
        /// <param name="GridDrag"> 是否启动平面的格子化</param>
        /// <param name="PlaneGridSize"> 格子化平面的每个格子尺寸</param>
        public void SetDragInfo(Vector2 center, Vector2 size, Vector2 objectsize, bool GridDrag = false, Vector2 PlaneGridSize = default(Vector2))
        {
            // Without grid snapping the area is center ± size/2. Center (0,0) and size (1, 0.6)
            // give min (-0.5, -0.3) and max (0.5, 0.3).
            m_v2MinPoint = center - size / 2;
            m_v2MaxPoint = center + size / 2;
            m_v2OjbSize = objectsize;
            m_bGridDrag = GridDrag;

            if (GridDrag == true)
            {
                m_bGridDrag = GridDrag;
                if (PlaneGridSize.x >= 0)
                {
                    // Truncated to whole cells: size.x 1.0 with cells of 0.3 gives 3.
                    GridNumX = (int)(size.x / PlaneGridSize.x);//计算X轴上的格子数量
                }
                if (PlaneGridSize.y >= 0)
                {
                    GridNumY = (int)(size.y / PlaneGridSize.y);//计算Y轴上的格子显示
                }
                // Shrinks the area to the whole cells around the same center. 3 × 0.3 = 0.9 gives
                // min.x -0.45 and max.x 0.45, so the leftover 0.1 is dropped.
                Vector2 wholeCellsSize = new Vector2(GridNumX * PlaneGridSize.x, GridNumY * PlaneGridSize.y);
                m_v2MinPoint = center - wholeCellsSize / 2;
                m_v2MaxPoint = center + wholeCellsSize / 2;
                m_GridSize = PlaneGridSize;

                // An object smaller than one cell is treated as filling one full cell.
                if (m_v2OjbSize.x < PlaneGridSize.x)
                {
                    m_v2OjbSize.x = PlaneGridSize.x;
                }
                if (m_v2OjbSize.y < PlaneGridSize.y)
                {
                    m_v2OjbSize.y = PlaneGridSize.y;
                }
                // Rounds up to whole cells: 0.4 with cells of 0.3 leaves a remainder of 0.1, so
                // the size becomes (int)(1.33 + 1) × 0.3 = 0.6.
                if (m_v2OjbSize.x % PlaneGridSize.x > 0) //计算向上取整的物体大小
                {
                    m_v2OjbSize.x = (int)(m_v2OjbSize.x / PlaneGridSize.x + 1) * PlaneGridSize.x;
                }
                if (m_v2OjbSize.y % PlaneGridSize.y > 0) //计算向上取整的物体大小
                {
                    m_v2OjbSize.y = (int)(m_v2OjbSize.y / PlaneGridSize.y + 1) * PlaneGridSize.y;
                }
            }
        }

        /// <summary>
        /// 设置合并拖动开关
        /// </summary>
        /// <param name="enabled"></param>
        public void SetTouchCombineMoveEnabled(bool enabled)
        {
            m_combineMoveEnabled = enabled;
        }

        /// <summary>
        /// 设置拖动容器行为方式
        /// </summary>
        /// <param name="type"></param>
        public void SetDragMoveType(DragMoveType type)
        {
            m_nMoveType = type;
        }

        /// <summary>
        /// 开始跟随移动
        /// </summary>
        public void BeginFollowMove()
        {
            m_bSelectMove = true;
            // Starts the update loop so OnUpdate runs each tick until EndFollowMove calls
            // StopUpdate.
            StartUpdate(-1);
            _SelfPlanePoint = gameobject.transform.position;
            // Overrides any move type set by SetDragMoveType with ClickMove while following.
            m_nMoveType = DragMoveType.ClickMove;//切换为跟随移动
        }

        public void OnUpdate()
        {
            // Only manipulates that implement ISREventUpdateHandler are moved. Others in the
            // collection are skipped each tick.
            foreach (var element in manipulates)
            {
                if (element.Value is ISREventUpdateHandler)
                {
                    element.Value.Move();
                }
            }
        }

        /// <summary>
        /// 停止跟随
        /// </summary>
        public void EndFollowMove()
        {
            m_bSelectMove = false;
            StopUpdate();
        }

        /// <summary>
        /// Each event method below follows the same pattern: the interface test picks which
        /// manipulates receive the call. A manipulate gets pointer begin-drag only if it implements
        /// ISRVLBeginDragHandler.
        /// </summary>
        public void OnBeginDrag(SRVLCustomEventData eventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRVLBeginDragHandler)
                {
                    element.Value.OnBeginDrag(eventData);
                }
            }
        }

        public void OnPointerDown(SRVLCustomEventData eventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRVLPointerDownHandler)
                {
                    element.Value.OnDown(eventData);
                }
            }
        }

        public void OnDrag(SRVLCustomEventData eventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRVLDragHandler)
                {
                    element.Value.OnDrag(eventData);
                }
            }
        }

        public void OnEndDrag(SRVLCustomEventData eventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRVLEndDragHandler)
                {
                    element.Value.OnEndDrag(eventData);
                }
            }
        }

        public void OnPointerClick(SRVLCustomEventData eventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRVLPointerClickHandler)
                {
                    element.Value.OnClick(eventData);
                }
            }
        }

        //Touch Interactive
        public void OnTouchDown(SRVLCustomEventData eventData)
        {
            // Calls the same OnDown as OnPointerDown, but it is filtered by the touch interface. A
            // manipulate implementing only the pointer interface ignores touch downs.
            foreach (var element in manipulates)
            {
                if (element.Value is ISRTouchDownHandler)
                {
                    element.Value.OnDown(eventData);
                }
            }
        }
        public void OnTouchBeginDrag(SRVLCustomEventData eventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRTouchBeginDragHandler)
                {
                    element.Value.OnBeginDrag(eventData);
                }
            }
        }
        public void OnTouchDrag(SRVLCustomEventData pointerEventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRTouchDragHandler)
                {
                    element.Value.OnDrag(pointerEventData);
                }
            }
        }

        public void OnTouchEndDrag(SRVLCustomEventData pointerEventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRTouchEndDragHandler)
                {
                    element.Value.OnEndDrag(pointerEventData);
                }
            }
        }
        /// <summary>
        /// Combined-drag begin, move and end reuse OnBeginDrag, OnDrag and OnEndDrag, filtered by
        /// the three combine interfaces.
        /// </summary>
        public void OnCombineDragBegin(SRVLCustomEventData pointerEventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRCombineDragBegin)
                {
                    element.Value.OnBeginDrag(pointerEventData);
                }
            }
        }
        public void OnCombineDragMove(SRVLCustomEventData pointerEventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRCombineDragMove)
                {
                    element.Value.OnDrag(pointerEventData);
                }
            }
        }

        public void OnCombineDragEnd(SRVLCustomEventData pointerEventData)
        {
            foreach (var element in manipulates)
            {
                if (element.Value is ISRCombineDragEnd)
                {
                    element.Value.OnEndDrag(pointerEventData);
                }
            }
        }
        public void AddRayLayerMask(int layer)
        {
            // A layer already in the list is ignored, so the mask is rebuilt only when the list
            // changes.
            if (!RayLayerMaskList.Contains(layer))
            {
                RayLayerMaskList.Add(layer);
                RayLayerMask = UpdateRayLayerMask(RayLayerMaskList);
            }
        }

        public void AddRayLayerMask(List<int> layers)
        {
            // Keeps the caller's list instance itself, so later adds and removes here also change
            // that list.
            RayLayerMaskList = layers;
            RayLayerMask = UpdateRayLayerMask(RayLayerMaskList);
        }

        public void RemoRayLayerMask(int layer)
        {
            // List.Remove returns false for an absent layer, leaving the mask untouched.
            if (RayLayerMaskList.Remove(layer))
            {
                RayLayerMask = UpdateRayLayerMask(RayLayerMaskList);
            }
        }

        public void ClearRayLayerMaskList()
        {
            // An empty list makes UpdateRayLayerMask return ~1.
            RayLayerMaskList.Clear();
            RayLayerMask = UpdateRayLayerMask(RayLayerMaskList);
        }

        private int UpdateRayLayerMask(List<int> layerList)
        {
            // With a null or empty list the mask is ~1, every layer except layer 0.
            int mask = ~1;

            if (layerList != null && layerList.Count >= 1)
            {
                mask = 0;
                foreach (var layer in layerList)
                {
                    // Both branches give the same result as OR-ing each bit into the mask. Layers
                    // [0, 8] give 1 | 256 = 257. C# keeps only the low five bits of an int shift
                    // count, so layer 32 would set bit 0.
                    if (mask == 0)
                    {
                        mask = (1 << layer);
                    }
                    else
                    {
                        mask = mask | (1 << layer);
                    }
                }
            }

            return mask;
        }

        /// <summary>
        /// 返回垂直平面方向
        /// </summary>
        public VerticalPlaneType VerticalPlaneDir { get; set; }
        #endregion
    }
}
