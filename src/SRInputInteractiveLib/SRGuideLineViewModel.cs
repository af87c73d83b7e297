/*
 * Holds the guide-line settings and results that the guide-line component writes and the drawer
 * reads. Each property writes its backing field through the base class's SetProperty. The
 * RaycastMethod dictionary is normally changed in place, not reassigned. When the component adds
 * or removes methods, the DicMethodType, CurrentMode and CurrentMethod writes are what mark the
 * change. The defaults give a visible green line, a red barrier line, every layer in all three
 * masks, and an arc thrown at speed 3 under unit downward gravity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Autofac;
using UnityEngine.EventSystems;
using SRInputDeviceLib;
using SRInteractiveBaseLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 引导线的虚拟数据模型
    /// </summary>
    [Register(Singleton = false)]
    public class SRGuideLineViewModel : BindableBase
    {
        /// <summary>
        /// Starts at the enum's zero value until SetRaycastMode assigns one.
        /// </summary>
        private SRRaySegmentGeneratorMode raycastMode;

        public SRRaySegmentGeneratorMode RaycastMode
        {
            get
            {
                return raycastMode;
            }

            set
            {
                SetProperty(ref raycastMode, value);
            }
        }
        /// <summary>
        /// Created non-null, so callers can call ContainsKey and Clear without checks. Each
        /// segment-generator mode maps to its own duplicate-free list of raycast methods.
        /// </summary>
        private Dictionary<SRRaySegmentGeneratorMode, List<SRRaycastMethodMode>> raycastMethod = new Dictionary<SRRaySegmentGeneratorMode, List<SRRaycastMethodMode>>();

        public Dictionary<SRRaySegmentGeneratorMode, List<SRRaycastMethodMode>> RaycastMethod
        {
            get
            {
                return raycastMethod;
            }

            set
            {
                SetProperty(ref raycastMethod, value);
            }
        }
        /// <summary>
        /// true by default, so the line is drawn unless SetShowLineEnable(false) is called.
        /// </summary>
        private bool lineEnable = true;

        public bool LineEnable
        {
            get
            {
                return lineEnable;
            }

            set
            {
                SetProperty(ref lineEnable, value);
            }
        }

        /// <summary>
        /// Called once per update tick by the component's OnUpdate when non-null.
        /// </summary>
        private Action updateCallback;

        public Action UpdateCallback
        {
            get
            {
                return updateCallback;
            }

            set
            {
                SetProperty(ref updateCallback, value);
            }
        }

        /// <summary>
        /// Set to the component's game object in Init and in SetView(string).
        /// </summary>
        private GameObject gamePadObj;

        public GameObject GamePadObj
        {
            get
            {
                return gamePadObj;
            }

            set
            {
                SetProperty(ref gamePadObj, value);
            }
        }

        /// <summary>
        /// Default minimum segment length of 0.05, replaced by SetSegmentLength.
        /// </summary>
        private float segmentLength = 0.05f;

        public float SegmentLength
        {
            get
            {
                return segmentLength;
            }

            set
            {
                SetProperty(ref segmentLength, value);
            }
        }

        private bool lineShowOnHit = false;

        public bool LineShowOnHit
        {
            get
            {
                return lineShowOnHit;
            }

            set
            {
                SetProperty(ref lineShowOnHit, value);
            }
        }
        /// <summary>
        /// Written as a start value and then its matching end value by each add or remove
        /// operation. RemoveAll writes a single value.
        /// </summary>
        private DicAddRemoveType dicMethodType;

        public DicAddRemoveType DicMethodType
        {
            get
            {
                return dicMethodType;
            }

            set
            {
                SetProperty(ref dicMethodType, value);
            }
        }

        /// <summary>
        /// The raycast method name as the caller passed it, set by the add and remove operations.
        /// </summary>
        private string currentMethod;

        public string CurrentMethod
        {
            get
            {
                return currentMethod;
            }

            set
            {
                SetProperty(ref currentMethod, value);
            }
        }

        /// <summary>
        /// The mode last touched by an add, remove or clear operation. It is separate from
        /// RaycastMode.
        /// </summary>
        private SRRaySegmentGeneratorMode currentMode;

        public SRRaySegmentGeneratorMode CurrentMode
        {
            get
            {
                return currentMode;
            }

            set
            {
                SetProperty(ref currentMode, value);
            }
        }
        /// <summary>
        /// -1 sets all 32 bits of the mask, so every layer is included by default.
        /// </summary>
        private LayerMask laymask = -1;

        public LayerMask LayMask
        {
            get
            {
                return laymask;
            }

            set
            {
                SetProperty(ref laymask, value);
            }
        }


        /// <summary>
        /// Default speed of 3 used for the curved ray.
        /// </summary>
        private float velocity = 3f;

        public float Velocity
        {
            get
            {
                return velocity;
            }
            set
            {
                SetProperty(ref velocity, value);
            }
        }

        /// <summary>
        /// Vector3.down is (0, -1, 0). The default gravity has magnitude 1, not a physical 9.81.
        /// </summary>
        private Vector3 gravity = Vector3.down;

        public Vector3 Gravity
        {
            get
            {
                return gravity;
            }

            set
            {
                SetProperty(ref gravity, value);
            }
        }

        private Color lineColor = Color.green;

        public Color LineColor
        {
            get
            {
                return lineColor;
            }

            set
            {
                SetProperty(ref lineColor, value);
            }
        }

        private Color barrierlineColor = Color.red;

        public Color BarrierLineColor
        {
            get
            {
                return barrierlineColor;
            }

            set
            {
                SetProperty(ref barrierlineColor, value);
            }
        }

        /// <summary>
        /// -1 includes every layer for the barrier test by default.
        /// </summary>
        private LayerMask barrierLineMask = -1;

        public LayerMask BarrierLineMask
        {
            get
            {
                return barrierLineMask;
            }

            set
            {
                SetProperty(ref barrierLineMask, value);
            }
        }

        /// <summary>
        /// null until a hit point is assigned. GetFirstHitPoint returns it as stored.
        /// </summary>
        private Nullable<Vector3> firstHitPoint;

        public Nullable<Vector3> FirstHitPoint
        {
            get
            {
                return firstHitPoint;
            }

            set
            {
                SetProperty(ref firstHitPoint, value);
            }
        }

        /// <summary>
        /// A struct field, so it holds a default RaycastResult until assigned.
        /// </summary>
        private RaycastResult resultCast;

        public RaycastResult ResultCast
        {
            get
            {
                return resultCast;
            }

            set
            {
                SetProperty(ref resultCast, value);
            }
        }

        /// <summary>
        /// -1 includes every layer as a target by default.
        /// </summary>
        private LayerMask targetLayerMask = -1;

        public LayerMask TargetLayerMask
        {
            get
            {
                return targetLayerMask;
            }

            set
            {
                SetProperty(ref targetLayerMask, value);
            }
        }

        /// <summary>
        /// Default line width of 0.01, replaced by SetLineWidth.
        /// </summary>
        private float lineWidth = 0.01f;

        public float LineWidth
        {
            get
            {
                return lineWidth;
            }

            set
            {
                SetProperty(ref lineWidth, value);
            }
        }

        private bool raycastEnable = true;

        public bool RaycastEnable
        {
            get
            {
                return raycastEnable;
            }

            set
            {
                SetProperty(ref raycastEnable, value);
            }
        }

        /// <summary>
        /// Zero center and zero size until SetBoundSize assigns a box.
        /// </summary>
        private Bounds bound;

        public Bounds Bound
        {
            get
            {
                return bound;
            }

            set
            {
                SetProperty(ref bound, value);
            }
        }
        /// <summary>
        /// false by default, so no distance label is shown until SetPointInBoundLabel(true).
        /// </summary>
        private bool pointLabel = false;

        public bool PointLabel
        {
            get
            {
                return pointLabel;
            }

            set
            {
                SetProperty(ref pointLabel, value);
            }
        }


    }
}
