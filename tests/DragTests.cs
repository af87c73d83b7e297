/*
 * Xunit tests that drive one grid drag performance, created through the factory on a unit box.
 * Mouse, touch, combined-touch and click events come through the Host helpers. Each test checks
 * where the box ends up and which callbacks fired. Xunit builds a new instance for each test, so
 * the box, the performance and the call log are fresh every time. Callbacks for the
 * "mastercontrol0" button and for "Always" write the event type and world position into the log.
 */
using System.Collections.Generic;
using Example;
using SRInputInteractiveLib;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DragTests : SceneTest
    {
        /// <summary>
        /// The centre sits at y 0.5, and every expected y of 0.5 below means the box kept that
        /// height.
        /// </summary>
        private readonly GameObject box = Host.Box("Box", new Vector3(0, 0.5f, 0), Vector3.one);
        private readonly ISRDragGridMoveComponent drag;
        private readonly List<string> calls = new List<string>();

        public DragTests()
        {
            drag = factory.CreatePerformance<ISRDragGridMoveComponent>(box, "Scene/Box", out _);
            drag.TerrainLayer = Host.GroundLayer;
            drag.KeeyDistance = 0.5f;
            drag.SetDragInfo(Vector2.zero, new Vector2(10, 10), new Vector2(1, 1));
            drag.SetCallBack("mastercontrol0", data => calls.Add(data.m_strType + " " + data.m_v3WorldPosition));
            drag.SetCallBack("Always", data => calls.Add("Always " + data.m_strType + " " + data.m_v3WorldPosition));
        }

        private void AssertAt(float x, float y, float z)
        {
            // Vector3 == passes when the squared difference is under 1e-10, so float rounding in
            // the drag does not fail the check. The message shows the actual position.
            Assert.True(box.transform.position == new Vector3(x, y, z), box.transform.position.ToString());
        }

        [Fact]
        public void MouseDragFollowsThePointerOnThePlaneInsideTheArea()
        {
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(3, 0, 2), new Vector3(8, 0, -1));

            // The pointer at (3,0,2) put the box at (3,0.5,2), keeping its height. The pointer at
            // x 8 leaves it at x 4.5, which is 5 (half of the 10-wide area) minus 0.5 (half of the
            // 1-wide size).
            AssertAt(4.5f, 0.5f, -1);
            // DragStart and DragEnd log (0,0,0), so those events carry no world position here.
            Assert.Equal(new[] { "DragStart (0.00, 0.00, 0.00)", "DragMove (3.00, 0.50, 2.00)", "DragMove (4.50, 0.50, -1.00)", "DragEnd (0.00, 0.00, 0.00)" }, calls);

            // Turned away from the origin, with the pointer off the ground.
            Host.Camera.transform.rotation = Quaternion.AngleAxis(180, Vector3.up) * Quaternion.AngleAxis(45, Vector3.right);
            // The drag area is moved along with the box to z -19, and the target point is given at
            // the box's height of 0.5.
            box.transform.position = new Vector3(0, 0.5f, -19);
            drag.SetDragInfo(new Vector2(0, -19), new Vector2(10, 10), new Vector2(1, 1));
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(1, 0.5f, -20));
            AssertAt(1, 0.5f, -20);
        }

        [Fact]
        public void MouseDragIsRefusedForAnotherButtonWithoutCallbackAndOnAnIgnoredObject()
        {
            // A press and drag with "mastercontrol1", which has no callback, leaves the box in
            // place.
            var press = Host.Event(box, box.transform.position, "mastercontrol1");
            drag.OnPointerDown(press);
            drag.OnBeginDrag(press);
            drag.OnDrag(Host.Event(box, new Vector3(3, 0, 2), "mastercontrol1"));
            AssertAt(0, 0.5f, 0);

            // Next come an ignored object and then a drag with no callbacks at all. Neither moves
            // the box, and nothing is ever logged.
            drag.AddIgnoreObject(box);
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(3, 0, 2));
            AssertAt(0, 0.5f, 0);

            drag.RemoveAllIgnoreObject();
            drag.ClearCallBack();
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(3, 0, 2));
            AssertAt(0, 0.5f, 0);
            Assert.Empty(calls);
        }

        [Fact]
        public void EachPressChecksTheIgnoreListAgainstWhatIsUnderThePointer()
        {
            var handle = Host.Box("Handle", new Vector3(0, 1.25f, 0), new Vector3(0.2f, 0.5f, 0.2f), box);
            // Pressing the handle named by this path blocks the drag, while pressing the box does
            // not. The third drag shows the list is checked again on each press.
            drag.SetIgnoreGameObject(new[] { "Box/Handle" });

            Host.MouseDrag(drag, handle, handle.transform.position, new Vector3(3, 0, 2));
            AssertAt(0, 0.5f, 0);
            Host.MouseDrag(drag, box, box.transform.position, new Vector3(3, 0, 2));
            AssertAt(3, 0.5f, 2);
            Host.MouseDrag(drag, handle, handle.transform.position, new Vector3(-3, 0, -2));
            AssertAt(3, 0.5f, 2);
        }

        [Fact]
        public void KeepOriginalOffsetMovesTheGrabbedPointWithThePointer()
        {
            drag.TriggerDistance = 0.1f;
            drag.IsKeepOriginalOffset = true;

            // The box is grabbed 0.3 right of its centre at height 1. With the pointer ending at
            // (2.3,1,1), the centre goes to (2,0.5,1): the 0.3 offset in x and the box's own
            // height are both kept.
            Host.MouseDrag(drag, box, new Vector3(0.3f, 1, 0), new Vector3(2.3f, 1, 1));

            AssertAt(2, 0.5f, 1);
        }

        [Fact]
        public void GridDragSnapsTheFootprintToTheCells()
        {
            // With the extra arguments, the pointer at x 2.3, z 1.8 leaves the box at x 2.5, z
            // 1.5, the middle of a 1 by 1 cell.
            drag.SetDragInfo(Vector2.zero, new Vector2(10, 10), new Vector2(1, 1), true, new Vector2(1, 1));

            Host.MouseDrag(drag, box, box.transform.position, new Vector3(2.3f, 0, 1.8f));

            AssertAt(2.5f, 0.5f, 1.5f);
        }

        [Fact]
        public void FollowMoveRunsFromOneClickToTheNextAndFromCode()
        {
            // In click-move mode, one click starts following the pointer each frame and the next
            // click stops it. Only the "Always" callback logs the move.
            drag.SetDragMoveType(DragMoveType.ClickMove);
            Host.Click(drag, box);
            Host.Frame(new Vector3(-2, 0, 3));
            AssertAt(-2, 0.5f, 3);
            Assert.Equal(new[] { "Always DragMove (-2.00, 0.50, 3.00)" }, calls);

            Host.Click(drag, box);
            Host.Frame(new Vector3(4, 0, 4));
            AssertAt(-2, 0.5f, 3);

            // BeginFollowMove and EndFollowMove start and stop the same following from code.
            drag.BeginFollowMove();
            Host.Frame(new Vector3(4, 0, 4));
            AssertAt(4, 0.5f, 4);
            drag.EndFollowMove();
            Host.Frame(new Vector3(1, 0, 1));
            AssertAt(4, 0.5f, 4);
        }

        [Fact]
        public void TouchDragMovesLikeTheMouse()
        {
            drag.OnTouchDown(Host.Event(box, box.transform.position));
            drag.OnTouchBeginDrag(Host.Event(box, box.transform.position));
            drag.OnTouchDrag(Host.Event(box, new Vector3(1, 0, -2)));
            drag.OnTouchEndDrag(Host.Event(box, new Vector3(1, 0, -2)));

            AssertAt(1, 0.5f, -2);
            Assert.Equal(new[] { "DragStart (0.00, 0.00, 0.00)", "DragMove (1.00, 0.50, -2.00)", "DragEnd (0.00, 0.00, 0.00)" }, calls);
        }

        [Fact]
        public void CombinedTouchLiftsAboveTheSurfaceUntilItEnds()
        {
            // Combined touch moves the box up and down: a delta y of 20 raises it by 2, from 0.5
            // to 2.5. A delta y of -50 would take it 5 lower, but it stops at 0.5.
            var lift = Host.Event(box, box.transform.position);
            lift.delta = new Vector2(0, 20);
            drag.OnCombineDragBegin(lift);
            drag.OnCombineDragMove(lift);
            AssertAt(0, 2.5f, 0);

            lift.delta = new Vector2(0, -50);
            drag.OnCombineDragMove(lift);
            AssertAt(0, 0.5f, 0);

            // After the combine ends, further combine moves and an OnDrag without a press do
            // nothing. Disabling combined touch also blocks a new begin.
            drag.OnCombineDragEnd(lift);
            lift.delta = new Vector2(0, 20);
            drag.OnCombineDragMove(lift);
            drag.OnDrag(Host.Event(box, new Vector3(3, 0, 2)));
            AssertAt(0, 0.5f, 0);

            drag.SetTouchCombineMoveEnabled(false);
            drag.OnCombineDragBegin(lift);
            drag.OnCombineDragMove(lift);
            AssertAt(0, 0.5f, 0);
        }

        [Fact]
        public void RayLayersDecideTheSurfaceTheObjectStandsOn()
        {
            // A table 2 by 1 by 2 centred at y 0.5, so its top is at y 1, on layer 9.
            var table = Host.Box("Table", new Vector3(-3, 0.5f, 0), new Vector3(2, 1, 2));
            table.layer = 9;
            var tableTop = new Vector3(-3, 1, 0);

            // With layer 9 in the ray mask, the box stands on the table top at y 1.5. Removing the
            // layer keeps it at y 0.5, and only y is asserted there. Clearing the list puts it on
            // the table again, and setting TerrainLayer once more brings it back to y 0.5.
            drag.AddRayLayerMask(9);
            Host.MouseDrag(drag, box, box.transform.position, tableTop);
            AssertAt(-3, 1.5f, 0);

            drag.RemoRayLayerMask(9);
            Host.MouseDrag(drag, box, box.transform.position, tableTop);
            Assert.Equal(0.5f, box.transform.position.y, 3);

            drag.ClearRayLayerMaskList();
            Host.MouseDrag(drag, box, box.transform.position, tableTop);
            AssertAt(-3, 1.5f, 0);

            drag.TerrainLayer = Host.GroundLayer;
            Host.MouseDrag(drag, box, box.transform.position, tableTop);
            Assert.Equal(0.5f, box.transform.position.y, 3);
        }
    }
}
