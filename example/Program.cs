/*
 * Runs four example sections in turn against one camera, ground and factory built by Host.Setup.
 * Each section makes its objects with Host.Box, creates one performance through the factory and
 * keeps the id it returns. It then feeds the performance device events, or ticks the update loop,
 * and prints a label with the resulting position, rotation or hit. At the end it deletes the
 * performance by that id and calls Host.Clear, so the next section starts with only the camera and
 * the ground.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SRDevice.VLEventSystems;
using SRInputDeviceLib;
using SRInputEventSystemLib;
using SRInputInteractiveLib;

namespace Example
{
    /// <summary>
    /// Builds the scene, creates each performance through the factory, sends it device events,
    /// ticks the frame loop and prints what each job did.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Set once in Main and shared by every section, so all performances come from the same
        /// factory on platform "PC".
        /// </summary>
        private static SRPerformanceFactoryMgr factory;

        /// <summary>
        /// Setup must run first: it sets the camera that Host.Event and Host.Frame use to turn
        /// world points into screen points.
        /// </summary>
        private static void Main()
        {
            factory = Host.Setup();
            Drag();
            Rotate();
            VisionRange();
            GuideLine();
        }

        /// <summary>
        /// Writes one "job: result" line to the console; result is formatted through string
        /// interpolation, so a null prints as an empty string.
        /// </summary>
        private static void Print(string job, object result)
        {
            Console.WriteLine($"{job}: {result}");
        }

        private static void Drag()
        {
            var box = Host.Box("Box", new Vector3(0, 0.5f, 0), Vector3.one);
            // Passing box as the parent makes Handle a child of Box, 0.75 above its centre; it is
            // what the ignore-list case below grabs.
            var handle = Host.Box("Handle", new Vector3(0, 1.25f, 0), new Vector3(0.2f, 0.5f, 0.2f), box);
            var drag = factory.CreatePerformance<ISRDragGridMoveComponent>(box, "Scene/Box", out int id);
            drag.TerrainLayer = Host.GroundLayer;
            drag.KeeyDistance = 0.5f;
            drag.SetDragInfo(Vector2.zero, new Vector2(10, 10), new Vector2(1, 1));
            var calls = new List<string>();
            // Callbacks are keyed by button name; a second SetCallBack on the same key would
            // replace the first rather than add to it.
            drag.SetCallBack("mastercontrol0", data => calls.Add($"{data.m_strType} {data.m_v3WorldPosition}"));
            drag.SetCallBack("Always", data => calls.Add($"Always {data.m_strType} {data.m_v3WorldPosition}"));

            // MouseDrag sends down and begin-drag at the grab point, one drag per listed point,
            // then end-drag back at the grab point; (8, 0, -1) lies past the 10 by 10 area centred
            // on the origin.
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(3, 0, 2), new Vector3(8, 0, -1));
            Print("Drag, mouse on the plane (to (3, 0, 2), then past the edge)", $"{box.transform.position}; {string.Join(", ", calls)}");

            // This event carries button mastercontrol1, while callbacks exist only for
            // mastercontrol0 and Always; it gets down, begin-drag and drag but no end-drag.
            var button = Host.Event(box, new Vector3(2, 0, 2), "mastercontrol1");
            drag.OnPointerDown(button);
            drag.OnBeginDrag(button);
            drag.OnDrag(button);
            // The handle goes on the ignore list only for the next drag, which reports the handle
            // as the hit object; RemoveAllIgnoreObject empties the list so later cases are
            // unaffected.
            drag.AddIgnoreObject(handle);
            Host.MouseDrag(drag, handle, handle.transform.position, new Vector3(-3, 0, -3));
            drag.RemoveAllIgnoreObject();
            Print("Drag, refused for another button and for an ignored part", box.transform.position);

            // The box is put back at the origin so this case starts from a known place.
            box.transform.position = new Vector3(0, 0.5f, 0);
            drag.TriggerDistance = 0.1f;
            drag.IsKeepOriginalOffset = true;
            // The grab point (0.3, 1, 0) is on the box's top face, 0.3 right of its centre; the
            // pointer then moves by (2, 0, 1).
            Host.MouseDrag(drag, box, new Vector3(0.3f, 1, 0), new Vector3(2.3f, 1, 1));
            Print("Drag, keeping the grab offset (grabbed at (0.3, 1, 0), pointer to (2.3, 1, 1))", box.transform.position);
            // Both settings are set back before the grid case so it does not inherit them.
            drag.IsKeepOriginalOffset = false;
            drag.TriggerDistance = -1;

            drag.SetDragInfo(Vector2.zero, new Vector2(10, 10), new Vector2(1, 1), true, new Vector2(1, 1));
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(2.3f, 0, 1.8f));
            Print("Drag, on the grid (pointer to (2.3, 0, 1.8))", box.transform.position);
            // Calling SetDragInfo again without the grid arguments returns the later cases to
            // plane dragging.
            drag.SetDragInfo(Vector2.zero, new Vector2(10, 10), new Vector2(1, 1));

            // Cleared so the print below shows only the callbacks of the click-move case.
            calls.Clear();
            drag.SetDragMoveType(DragMoveType.ClickMove);
            Host.Click(drag, box);
            // Frame sets the screen pointer to (-2, 0, 3) and ticks the update loop once, between
            // the two clicks.
            Host.Frame(new Vector3(-2, 0, 3));
            Host.Click(drag, box);
            Host.Frame(new Vector3(4, 0, 4));
            Print("Drag, following the pointer from one click to the next", $"{box.transform.position}; {string.Join(", ", calls)}");
            // Returned to Normal so the touch and combined cases drag directly.
            drag.SetDragMoveType(DragMoveType.Normal);

            // Touch handlers get the same order as the mouse ones: down, begin-drag, drag,
            // end-drag.
            drag.OnTouchDown(Host.Event(box, box.transform.position));
            drag.OnTouchBeginDrag(Host.Event(box, box.transform.position));
            drag.OnTouchDrag(Host.Event(box, new Vector3(1, 0, -2)));
            drag.OnTouchEndDrag(Host.Event(box, new Vector3(1, 0, -2)));
            Print("Drag, by touch (to (1, 0, -2))", box.transform.position);

            // One event is reused for all four calls; its delta (0, 20) is what the combined
            // handlers receive.
            var lift = Host.Event(box, box.transform.position);
            lift.delta = new Vector2(0, 20);
            drag.OnCombineDragBegin(lift);
            drag.OnCombineDragMove(lift);
            drag.OnCombineDragEnd(lift);
            // A further move follows the end, so the printed position also shows what a move after
            // the end does.
            drag.OnCombineDragMove(lift);
            Print("Drag, lifted by combined touch (delta.y 20, DeltaScale 0.1)", box.transform.position);

            // The table spans x -4 to -2 and z -1 to 1 with its top at y 1, so (-3, 1, 0) is the
            // centre of its top.
            var table = Host.Box("Table", new Vector3(-3, 0.5f, 0), new Vector3(2, 1, 2));
            table.layer = 9;
            drag.AddRayLayerMask(9);
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(-3, 1, 0));
            Print("Drag, standing on the table once its layer is added", box.transform.position);
            // The same drag to (-3, 1, 0) is repeated with layer 9 taken out of the mask.
            drag.RemoRayLayerMask(9);
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(-3, 1, 0));
            Print("Drag, on the ground behind the table once its layer is removed", box.transform.position);

            // Deleted through the id from CreatePerformance; Host.Clear then destroys Box, Handle
            // and Table together.
            factory.DelPerformance<ISRDragGridMoveComponent>(id);
            Host.Clear();
        }

        private static void Rotate()
        {
            var box = Host.Box("Wheel", new Vector3(0, 0.5f, 0), Vector3.one);
            var rotate = factory.CreatePerformance<ISRTargetObjectRotate>(box, "Scene/Wheel", out int id);
            // Only Y and Z are set to World here; X keeps its default until the vertical drag case
            // below.
            rotate.RotateSpaceModeY = RotateSpaceMode.World;
            rotate.RotateSpaceModeZ = RotateSpaceMode.World;
            var calls = new List<string>();
            rotate.SetCallBack("mastercontrol0", data => calls.Add(data.m_strType));
            // The gesture handlers are called on the agent type itself; the cast throws
            // InvalidCastException if the factory returns another type.
            var handler = (SRTargetObjectRotateComponentAgent)rotate;

            var gesture = Host.Event(box, box.transform.position);
            gesture.delta = new Vector2(30, 5);
            handler.OnTwoFingerDragBegin(gesture);
            handler.OnTwoFingerDragMove(gesture);
            handler.OnTwoFingerDragEnd(gesture);
            Print("Rotate, two-finger drag (delta (30, 5))", $"forward {box.transform.forward}; {string.Join(", ", calls)}");

            // The rotation is reset before each case so every print shows one gesture alone.
            box.transform.rotation = Quaternion.identity;
            gesture.delta = new Vector2(45, 0);
            handler.OnCombineDragBegin(gesture);
            handler.OnCombineDragMove(gesture);
            handler.OnCombineDragEnd(gesture);
            Print("Rotate, combined drag (delta.x 45)", $"right {box.transform.right}");

            box.transform.rotation = Quaternion.identity;
            handler.OnDrag(gesture);
            Print("Rotate, mouse drag (delta (45, 0))", $"forward {box.transform.forward}");

            box.transform.rotation = Quaternion.identity;
            // X is set to World before a purely vertical drag of (0, 30).
            rotate.RotateSpaceModeX = RotateSpaceMode.World;
            gesture.delta = new Vector2(0, 30);
            handler.OnDrag(gesture);
            Print("Rotate, then a mouse drag the other way (delta (0, 30))", $"forward {box.transform.forward}");

            box.transform.rotation = Quaternion.identity;
            // The scroll event carries only a button and a wheel delta, so the mouse position is
            // set to the wheel's screen point first.
            Input.mousePosition = Host.Camera.WorldToScreenPoint(box.transform.position);
            handler.OnScroll(new SRVLCustomEventData { customButton = "mastercontrol0", scrollDelta = new Vector2(0, 9) });
            Print("Rotate, wheel step 9 over the object", $"right {box.transform.right}");

            // There is no reset here, so this drag starts from whatever rotation the scroll left.
            gesture.delta = new Vector2(45, 0);
            handler.OnDrag(gesture);
            Print("Rotate, then a mouse drag (delta (45, 0))", $"forward {box.transform.forward}");

            factory.DelPerformance<ISRTargetObjectRotate>(id);
            Host.Clear();
        }

        private static void VisionRange()
        {
            var box = Host.Box("Statue", new Vector3(0, 0.5f, 0), Vector3.one);
            var vision = factory.CreatePerformance<ISRVisionRangeComponent>(box, "Scene/Statue", out int id);
            var calls = new List<string>();
            // Callback a records the type and distance and b only the type, so the print shows
            // which key each event reached.
            vision.SetCallBack("a", data => calls.Add($"a {data.m_strInteractiveType} {data.m_distance}"));
            vision.SetCallBack("b", data => calls.Add($"b {data.m_strInteractiveType}"));
            // With a range of 10, the first enter is at 4 (inside) and the next two events are at
            // 12 (outside).
            vision.SetVisionRangeDistance(10);
            var renderer = new Renderer();
            vision.AddRenderer(renderer);
            var handler = (ISRVisionRangeEnterHandler)vision;

            // Frame counts 1, 2 and 3 give each event its own frame.
            handler.OnVisionRangeEnter(new SRVLCustomEventData { eventFrameCount = 1, pointerCurrentRaycast = { distance = 4 } });
            handler.OnVisionRangeEnter(new SRVLCustomEventData { eventFrameCount = 2, pointerCurrentRaycast = { distance = 12 } });
            ((ISRVisionRangeExitHandler)vision).OnVisionRangeExit(new SRVLCustomEventData { eventFrameCount = 3, pointerCurrentRaycast = { distance = 12 } });
            Print("Vision range, enter at 4, enter at 12, exit at 12 (range 10)", string.Join(", ", calls));

            // Checked before and after DelPerformance to show whether deleting the performance
            // takes its renderer out of the shared manager.
            Print("Vision range, its renderer in the manager", SRRaycastFacade.RendererManager.Renderers.Contains(renderer));
            factory.DelPerformance<ISRVisionRangeComponent>(id);
            Print("Vision range, its renderer in the manager after delete", SRRaycastFacade.RendererManager.Renderers.Contains(renderer));
            Host.Clear();
        }

        private static void GuideLine()
        {
            var pointer = new GameObject("Pointer");
            // A new GameObject has identity rotation, so the pointer faces +z; a straight line
            // along its forward from (0, 1, -5) meets Target's near face at z -0.5, 4.5 units
            // away.
            pointer.transform.position = new Vector3(0, 1, -5);
            var box = Host.Box("Target", new Vector3(0, 1, 0), Vector3.one);
            var guide = factory.CreatePerformance<ISRGuideLineViewComponent>(pointer, "Scene/Pointer", out int id);

            guide.AddRaycastMethod("StraightLine", "Physics");
            // Tick runs the update loop once so the cast happens before its result is read.
            SRUpdateLoop.Tick();
            Print("Guide line, straight", $"{guide.GetFirstHitPoint()} on {guide.GetFirstResult().gameObject?.name}");

            guide.SetView("GuideLineView");
            SRUpdateLoop.Tick();
            Print("Guide line, straight after SetView", $"{guide.GetFirstHitPoint()} on {guide.GetFirstResult().gameObject?.name}");

            guide.RemoveRaycastMethod("StraightLine", "Physics");
            SRUpdateLoop.Tick();
            // GetFirstHitPoint returns a nullable, so ?. and ?? print "nothing hit" when it is
            // null.
            Print("Guide line, straight without a method", guide.GetFirstHitPoint()?.ToString() ?? "nothing hit");

            // Raycast methods are kept per mode, so the curve mode needs its own Physics method
            // after the straight one was removed.
            guide.SetRaycastMode("CurveLine");
            guide.AddRaycastMethod("CurveLine", "Physics");
            SRUpdateLoop.Tick();
            Print("Guide line, curve", $"{guide.GetFirstHitPoint()} on {guide.GetFirstResult().gameObject?.name}");

            factory.DelPerformance<ISRGuideLineViewComponent>(id);
            // The pointer was not made by Host.Box, so Host.Clear would leave it; it is destroyed
            // here.
            GameObject.Destroy(pointer);
            Host.Clear();
        }
    }
}
