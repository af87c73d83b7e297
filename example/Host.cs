using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using SRDevice.VLEventSystems;
using SRInputDeviceLib;
using SRInputEventSystemLib;
using SRInputInteractiveLib;

namespace Example
{
    /// <summary>
    /// Plays the host: a camera looking down at a ground box, objects with box colliders, and the
    /// device events that the device layer would send.
    /// </summary>
    public static class Host
    {
        public const int GroundLayer = 8;

        private static readonly List<GameObject> objects = new List<GameObject>();

        public static Camera Camera { get; private set; }

        /// <summary>
        /// The camera at (0, 10, -10) looking at the origin, a 20 by 20 ground whose top is y 0, and a
        /// factory whose platform "PC" stands for the Mouse, Touch and Gesture manipulators.
        /// </summary>
        public static SRPerformanceFactoryMgr Setup()
        {
            if (Camera == null)
            {
                Camera = new GameObject("Camera").AddComponent<Camera>();
                var ground = new GameObject("Ground") { layer = GroundLayer };
                ground.transform.position = new Vector3(0, -0.5f, 0);
                ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
            }
            Camera.transform.position = new Vector3(0, 10, -10);
            Camera.transform.rotation = Quaternion.AngleAxis(45, Vector3.right);
            SRVLInputManager.deviceMainInput = new SRCameraMainInput(Camera);
            var factory = new SRPerformanceFactoryMgr();
            factory.AddManipulateDict("PC", new List<string> { "Mouse", "Touch", "Gesture" });
            factory.TransformPlatform("PC");
            return factory;
        }

        public static GameObject Box(string name, Vector3 position, Vector3 size, GameObject parent = null)
        {
            var box = new GameObject(name);
            box.transform.position = position;
            box.transform.parent = parent?.transform;
            box.AddComponent<BoxCollider>().size = size;
            objects.Add(box);
            return box;
        }

        /// <summary>
        /// Takes every object that Box made out of the scene.
        /// </summary>
        public static void Clear()
        {
            objects.ForEach(GameObject.Destroy);
            objects.Clear();
        }

        /// <summary>
        /// An event of the pointer over worldPoint, whose raycast found hitObject there.
        /// </summary>
        public static SRVLCustomEventData Event(GameObject hitObject, Vector3 worldPoint, string button = "mastercontrol0")
        {
            return new SRVLCustomEventData
            {
                customButton = button,
                position = Camera.WorldToScreenPoint(worldPoint),
                pointerCurrentRaycast = new RaycastResult
                {
                    gameObject = hitObject,
                    worldPosition = worldPoint,
                    distance = Vector3.Distance(Camera.transform.position, worldPoint)
                }
            };
        }

        /// <summary>
        /// A mouse click sends pointer down and then click.
        /// </summary>
        public static void Click(ISRDragGridMoveComponent drag, GameObject hitObject)
        {
            var click = Event(hitObject, hitObject.transform.position);
            drag.OnPointerDown(click);
            drag.OnPointerClick(click);
        }

        /// <summary>
        /// One frame with the pointer over worldPoint.
        /// </summary>
        public static void Frame(Vector3 worldPoint)
        {
            SRVLInputManager.ScreenPointPosition = Camera.WorldToScreenPoint(worldPoint);
            SRUpdateLoop.Tick();
        }

        /// <summary>
        /// Pointer down, begin drag, a drag to each point, and end drag.
        /// </summary>
        public static void MouseDrag(ISRDragGridMoveComponent drag, GameObject hitObject, Vector3 grabPoint, params Vector3[] points)
        {
            drag.OnPointerDown(Event(hitObject, grabPoint));
            drag.OnBeginDrag(Event(hitObject, grabPoint));
            foreach (var point in points)
            {
                drag.OnDrag(Event(hitObject, point));
            }
            drag.OnEndDrag(Event(hitObject, grabPoint));
        }
    }
}
