// Stand-in for the Cinemachine package, which can't be had here. Written from the calls in src/, not from
// its code: the virtual camera keeps its lens and the confiner its bounding shape; no camera moves.
using UnityEngine;

namespace Cinemachine
{
    public struct LensSettings
    {
        public float OrthographicSize;
    }

    public class CinemachineVirtualCamera : Behaviour
    {
        public LensSettings m_Lens;
    }

    public class CinemachineConfiner : Behaviour
    {
        public Collider2D m_BoundingShape2D;
    }
}
