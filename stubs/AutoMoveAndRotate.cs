// Stand-in for an outside asset's script: while enabled, it moves its object each frame by its per-second amount.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
        public Vector3 movePerSecond;

        void Update()
        {
            transform.Translate(movePerSecond * Time.deltaTime);
        }
    }
}
