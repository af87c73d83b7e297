/*
 * Holds a guide-line view model and a drawer, and gives callers setters that write ray and line
 * settings into the model and getters that read results back from it. The view model and the
 * drawer are resolved from the dependency-injection container the first time their properties are
 * read. Init binds the model to the drawer, starts per-frame updates and records the owning game
 * object. OnUpdate then runs the model's update callback each tick, and Destroy unbinds the drawer
 * and drops the data bindings. The raycast-method operations change the model's dictionary in
 * place, then write CurrentMode, CurrentMethod and DicMethodType in a fixed order.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using SRInputPerformanceLib;
using SRDevice.VLEventSystems;
using SRInputDeviceLib;
using SRInputEventSystemLib;
using SRInteractiveBaseLib;
using Autofac;

namespace SRInputInteractiveLib
{
    [RegisterAttribute(typeof(ISRGuideLineViewComponent), "Mouse")]
    internal class SRGuideLineViewComponent : SRInteractiveComponent, ISRGuideLineViewComponent
    {
        /// <summary>
        /// Backing field for ViewModel, filled on first read of the property.
        /// </summary>
        private SRGuideLineViewModel viewModel;
        /// <summary>
        /// 引导线虚拟数据模型
        /// </summary>
        public SRGuideLineViewModel ViewModel
        {
            get
            {
                // Resolves on first read only. Assigning null through the setter makes the next
                // read resolve again, and the view model class carries Register(Singleton =
                // false).
                if (viewModel == null)
                {
                    viewModel = DependencyInjection.Container.Resolve<SRGuideLineViewModel>();
                }
                return viewModel;
            }

            set
            {
                viewModel = value;
            }
        }
        private ISRGuideLineView guideLineView;
        /// <summary>
        /// 引导线绘制器
        /// </summary>
        public ISRGuideLineView GuideLineView
        {
            get
            {
                if (guideLineView == null)
                {
                    // The key "GuideLineView" picks the drawer used until SetView replaces it.
                    guideLineView = DependencyInjection.Container.ResolveKeyed<ISRGuideLineView>("GuideLineView");
                }
                return guideLineView;
            }

            set
            {
                guideLineView = value;
            }
        }
        /// <summary>
        /// 设置显示绘制
        /// </summary>
        /// <param name="view"></param>
        public void SetView(string view)
        {
            // Reads the backing field directly, not the property. This relies on the drawer
            // already having been resolved, as Init does through GuideLineView.
            guideLineView.RemoveViewModel();
            // The string is used as a container key, so it must name a keyed ISRGuideLineView
            // registration. The old drawer has already been unbound by this point.
            GuideLineView = DependencyInjection.Container.ResolveKeyed<ISRGuideLineView>(view);
            GuideLineView.SetViewModel(ViewModel);
            // Only this overload re-records the game object on the model. The instance overload
            // below leaves GamePadObj as it was.
            ViewModel.GamePadObj = gameobject;
        }

        public void SetView(ISRGuideLineView view)
        {
            // A null drawer is rejected before anything is unbound, so the current drawer stays
            // bound to the model.
            if (view == null)
            {
                Debug.LogError("View is Null");
                return;
            }
            guideLineView.RemoveViewModel();
            GuideLineView = view;
            GuideLineView.SetViewModel(ViewModel);
        }
        /// <summary>
        /// 设置是否显示线条（即GuideLineView不进行线条绘制）
        /// </summary>
        /// <param name="able"></param>
        public void SetShowLineEnable(bool able)
        {
            ViewModel.LineEnable = able;
        }
        /// <summary>
        /// 设置射线模式
        /// </summary>
        /// <param name="type"></param>
        public void SetRaycastMode(string type = "StraightLine")
        {
            // Enum.Parse is case-sensitive and throws for a null, empty or unknown name, in which
            // case RaycastMode keeps its old value.
            ViewModel.RaycastMode = (SRRaySegmentGeneratorMode)Enum.Parse(typeof(SRRaySegmentGeneratorMode), type);

        }
        /// <summary>
        /// 设置最小射线长
        /// </summary>
        /// <param name="length"></param>
        public void SetSegmentLength(float length)
        {
            ViewModel.SegmentLength = length;
        }
        /// <summary>
        /// 线条是否击中后隐藏 true-隐藏
        /// </summary>
        /// <param name="bHit"></param>
        public void SetShowLineOnHit(bool bHit)
        {
            ViewModel.LineShowOnHit = bHit;
        }
        /// <summary>
        /// 添加碰撞算法
        /// </summary>
        /// <param name="type"></param>
        /// <param name="method"></param>
        public void AddRaycastMethod(string type, string method)
        {
            // Both names are parsed before anything is touched, so an unknown name throws without
            // changing the dictionary.
            var modeType = (SRRaySegmentGeneratorMode)Enum.Parse(typeof(SRRaySegmentGeneratorMode), type);
            var raycastType = (SRRaycastMethodMode)Enum.Parse(typeof(SRRaycastMethodMode), method);
            // If the mode already has a list, the method is added only when absent. A duplicate
            // returns at once with no property writes. A mode with no list gets a new one-item
            // list.
            if (ViewModel.RaycastMethod.ContainsKey(modeType))
            {
                if (!ViewModel.RaycastMethod[modeType].Contains(raycastType))
                {
                    ViewModel.RaycastMethod[modeType].Add(raycastType);
                }
                else
                {
                    return;
                }
            }
            else
            {
                var raycastList = new System.Collections.Generic.List<SRRaycastMethodMode>();
                raycastList.Add(raycastType);
                ViewModel.RaycastMethod[modeType] = raycastList;
            }
            // CurrentMethod keeps the method name exactly as passed in, not the parsed enum value.
            ViewModel.CurrentMode = modeType;
            ViewModel.CurrentMethod = method;
            // DicMethodType always ends a successful add at AddRaycastMethodEnd. Writing
            // AddRaycastMethod first means two adds in a row each go End → AddRaycastMethod → End,
            // instead of writing the same value twice.
            if (ViewModel.DicMethodType != DicAddRemoveType.AddRaycastMethod)
            {
                ViewModel.DicMethodType = DicAddRemoveType.AddRaycastMethod;
            }
            ViewModel.DicMethodType = DicAddRemoveType.AddRaycastMethodEnd;
        }
        /// <summary>
        /// 移除碰撞算法
        /// </summary>
        /// <param name="type"></param>
        /// <param name="method"></param>
        public void RemoveRaycastMethod(string type, string method)
        {
            var modeType = (SRRaySegmentGeneratorMode)Enum.Parse(typeof(SRRaySegmentGeneratorMode), type);
            var raycastType = (SRRaycastMethodMode)Enum.Parse(typeof(SRRaycastMethodMode), method);
            // Nothing is written unless the mode exists and its list holds the method. An unknown
            // pair is a silent no-op.
            if (ViewModel.RaycastMethod.ContainsKey(modeType))
            {
                if (ViewModel.RaycastMethod[modeType].Contains(raycastType))
                {
                    // The emptied list stays in the dictionary under its mode key. Add keeps lists
                    // free of duplicates, so one Remove takes the method out fully.
                    ViewModel.RaycastMethod[modeType].Remove(raycastType);
                    ViewModel.CurrentMode = modeType;
                    ViewModel.CurrentMethod = method;
                    if (ViewModel.DicMethodType != DicAddRemoveType.RemoveRaycastMethod)
                    {
                        ViewModel.DicMethodType = DicAddRemoveType.RemoveRaycastMethod;
                    }
                    // Same two-step write as in AddRaycastMethod, ending at
                    // RemoveRaycastMethodEnd.
                    ViewModel.DicMethodType = DicAddRemoveType.RemoveRaycastMethodEnd;
                }
            }
        }
        /// <summary>
        /// 移除一个类型的碰撞算法
        /// </summary>
        /// <param name="type"></param>
        public void RemoveModelMethod(string type)
        {
            var modeType = (SRRaySegmentGeneratorMode)Enum.Parse(typeof(SRRaySegmentGeneratorMode), type);
            // Clears the mode's list but keeps its key. CurrentMethod is left unchanged because no
            // single method is involved.
            if (ViewModel.RaycastMethod.ContainsKey(modeType))
            {
                ViewModel.RaycastMethod[modeType].Clear();
                ViewModel.CurrentMode = modeType;
                if (ViewModel.DicMethodType != DicAddRemoveType.RemoveModelMethod)
                {
                    ViewModel.DicMethodType = DicAddRemoveType.RemoveModelMethod;
                }
                ViewModel.DicMethodType = DicAddRemoveType.RemoveModelMethodEnd;
            }
        }
        /// <summary>
        /// 移除所有碰撞算法
        /// </summary>
        public void RemoveAllMethod()
        {
            // Unlike the other operations this writes only RemoveAll, with no end value. A second
            // call in a row writes the same value again.
            ViewModel.RaycastMethod.Clear();
            ViewModel.DicMethodType = DicAddRemoveType.RemoveAll;
        }
        /// <summary>
        /// 设置碰撞层
        /// </summary>
        /// <param name="layer"> </param>
        /// <param name="oppositeLayer"> true填入表示碰撞，false填入表示不碰撞</param>
        public void SetRaycastLayer(LayerMask layer, bool oppositeLayer)
        {
            // true stores the mask as given. false stores its bitwise complement: a mask of 32
            // (layer 5 only) becomes ~32, every layer except 5.
            if (oppositeLayer)
            {
                ViewModel.LayMask = layer;
                return;
            }
            ViewModel.LayMask = ~layer;
        }
        /// <summary>
        /// 设置曲线速度
        /// </summary>
        /// <param name="velocity"></param>
        public void SetRaycastVelocity(float velocity)
        {
            ViewModel.Velocity = velocity;
        }
        /// <summary>
        /// 设置曲线重力
        /// </summary>
        /// <param name="gravity"></param>
        public void SetRaycastGravity(Vector3 gravity)
        {
            ViewModel.Gravity = gravity;
        }
        /// <summary>
        /// 重写Init方法主要进行实例创建
        /// </summary>
        public override void Init()
        {
            // Base initialisation runs first. Reading GuideLineView and ViewModel here resolves
            // both, which the field-based paths in SetView and Destroy later depend on.
            base.Init();
            GuideLineView.SetViewModel(ViewModel);
            StartUpdate((int)SRUpdateAreas.SREvent);
            ViewModel.GamePadObj = gameobject;
        }
        /// <summary>
        /// 取消本进程的虚拟数据绑定
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            // Uses the field directly. After Init it holds the drawer currently bound.
            guideLineView.RemoveViewModel();
            DataBinding.RemoveAllBindings();
        }
        /// <summary>
        /// OnUpdate保持ViewModel的属性更新
        /// </summary>
        public void OnUpdate()
        {
            // The null-conditional call means a tick does nothing until some code assigns
            // UpdateCallback on the model.
            ViewModel.UpdateCallback?.Invoke();
        }

        #region
        /// <summary>
        /// The three pointer handlers have empty bodies. The trigger variants below forward to
        /// them, so trigger input currently has no effect here.
        /// </summary>
        public void OnVRPointerClick(SRVLCustomEventData eventData)
        {
        }

        public void OnVRPointerUp(SRVLCustomEventData eventData)
        {
        }

        public void OnVRPointerDown(SRVLCustomEventData eventData)
        {
        }

        public void OnVRTriggerPointerClick(SRVLCustomEventData eventData)
        {
            OnVRPointerClick(eventData);
        }

        public void OnVRTriggerPointerUp(SRVLCustomEventData eventData)
        {
            OnVRPointerUp(eventData);
        }

        public void OnVRTriggerPointerDown(SRVLCustomEventData eventData)
        {
            OnVRPointerDown(eventData);
        }

        #endregion

        
        /// <summary>
        /// 获取射线模式
        /// </summary>
        /// <returns></returns>
        public SRRaySegmentGeneratorMode GetRaycastMode()
        {
            return ViewModel.RaycastMode;
        }
        /// <summary>
        /// 获取击中点
        /// </summary>
        /// <returns></returns>
        public Nullable<Vector3> GetFirstHitPoint()
        {
            // Returns the model's nullable value as stored. It stays null until something assigns
            // FirstHitPoint.
            return ViewModel.FirstHitPoint;
        }
        /// <summary>
        /// 获取重力数据
        /// </summary>
        /// <returns></returns>
        public Vector3 GetRaycastGravity()
        {
            return ViewModel.Gravity;
        }
        /// <summary>
        /// 获取虚拟数据中的速度
        /// </summary>
        /// <returns></returns>
        public float GetRaycastVelocity()
        {
            return ViewModel.Velocity;
        }

        /// <summary>
        /// 设置阻断线颜色
        /// </summary>
        /// <param name="color"></param>
        public void SetBarrierLineColor(Color color)
        {
            ViewModel.BarrierLineColor = color;
        }
        public void SetBarrierLineColor(float r, float g, float b, float a)
        {
            ViewModel.BarrierLineColor = new Color(r, g, b, a);
        }
        /// <summary>
        /// 设置阻断射线Mask
        /// </summary>
        /// <param name="mask"></param>
        public void SetBarrierLayerMask(LayerMask mask)
        {
            ViewModel.BarrierLineMask = mask;
        }
        /// <summary>
        /// 返回射线的碰撞到物体(含UI元素)
        /// </summary>
        /// <returns></returns>
        public RaycastResult GetFirstResult()
        {
            // RaycastResult is a struct, so before anything is assigned this returns its default
            // value, with no game object.
            return ViewModel.ResultCast;
        }
        /// <summary>
        /// 设置默认射线颜色
        /// </summary>
        /// <param name="color"></param>
        public void SetDefaultLineColor(Color color)
        {
            ViewModel.LineColor = color;
        }
        public void SetDefaultLineColor(float r, float g, float b, float a)
        {
            ViewModel.LineColor = new Color(r, g, b, a);
        }
        /// <summary>
        /// 设置目标物体Mask
        /// </summary>
        /// <param name="mask"></param>
        public void SetTargetLayerMask(LayerMask mask)
        {
            ViewModel.TargetLayerMask = mask;
        }
        /// <summary>
        /// 设置射线宽度
        /// </summary>
        /// <param name="width"></param>
        public void SetLineWidth(float width)
        {
            ViewModel.LineWidth = width;
        }
        /// <summary>
        /// 设置射线是否启动
        /// </summary>
        /// <param name="raycastEnable"></param>
        public void SetRaycastEnable(bool raycastEnable)
        {
            ViewModel.RaycastEnable = raycastEnable;
        }
        /// <summary>
        /// 设置局部包围盒尺寸
        /// </summary>
        /// <param name="center"></param>
        /// <param name="size"></param>
        public void SetBoundSize(Vector3 center,Vector3 size)
        {
            // Builds the bounds from a center and a full size, so the extents are size / 2 on each
            // axis.
            ViewModel.Bound = new Bounds(center, size);
        }
        /// <summary>
        /// 设置局部到射线击中点的距离Lable
        /// </summary>
        /// <param name="able"></param>
        public void SetPointInBoundLabel(bool able)
        {
            ViewModel.PointLabel = able;
        }
    }
}
