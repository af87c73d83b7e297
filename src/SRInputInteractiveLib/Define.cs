using SRInputEventSystemLib;
using SRDevice.VLEventSystems;

namespace SRInputInteractiveLib
{
    //移动约束平面类型
    public enum PlaneType
    {
        PLANEXY,
        PLANEXZ,
        PLANEZY,
        CUSTOM
    }

    /// <summary>
    /// Pointer and drag states a view model can report for the cursor.
    /// </summary>
    public enum ViewModelCursorType
    {
        None,

        BeginDrag,

        Draging,

        ExitDrag,

        PointerClick,

        PointerEnter,

        PointerExit,

        PointerDown,

        PointerUp
    }

    /// <summary>
    /// The space in which an axis rotates: screen, world or local.
    /// </summary>
    public enum RotateSpaceMode
    {
        Screen,
        World,
        Local
    }

    /// <summary>
    /// ALL means both PC and VR.
    /// </summary>
    public enum SupportDevice
    {
        PC, VR, ALL
    }

    /// <summary>
    /// Names the direction of a plane; None means no direction is set.
    /// </summary>
    public enum VerticalPlaneType
    {
        None,
        Up,
        Down,
        Left,
        Right,
        Forward,
        Back
    }

    public enum SRTransformProperty
    {
        Position,
        Rotation,
        Scale
    }

    public enum RotateType
    {
        XY,
        XZ,
        YZ,
        /// <summary>
        /// None means no axis pair is selected.
        /// </summary>
        None
    }

    public enum RotateMode
    {
        Mode1,
        Mode2
    }

    /// <summary>
    /// The kinds of raycast that are supported.
    /// </summary>
    public enum RaycastType
    {
        CastElement,
        CastElementByPart,
        DropElement
    }

    

    /// <summary>
    /// The single axis a part slider moves along.
    /// </summary>
    public enum SliderType
    {
        X,
        Y,
        Z,
    }

    public enum SrCameraBehaviourState
    {
        IDLE,
        Active,
    }


    /// <summary>
    /// Handlers receive the custom event data of the click.
    /// </summary>
    public delegate void OnClickHandle(SRVLCustomEventData data);

    public delegate void OnDoubleClickHandle(SRVLCustomEventData data);

    /// <summary>
    /// Normal drags while the pointer drags; ClickMove follows the pointer from one click to the next.
    /// </summary>
    public enum DragMoveType
    {
        Normal,
        ClickMove
    }

    /// <summary>
    /// The edit last made to a view model's raycast methods; each edit ends on its End value.
    /// </summary>
    public enum DicAddRemoveType
    {
        AddRaycastMethod,
        AddRaycastMethodEnd,
        RemoveRaycastMethod,
        RemoveRaycastMethodEnd,
        RemoveModelMethod,
        RemoveModelMethodEnd,
        RemoveAll
    }

    /// <summary>
    /// The shape of the guide line: straight, or the curve that velocity and gravity give.
    /// </summary>
    public enum SRRaySegmentGeneratorMode
    {
        StraightLine,
        CurveLine
    }

    public enum SRRaycastMethodMode
    {
        Physics
    }
}
