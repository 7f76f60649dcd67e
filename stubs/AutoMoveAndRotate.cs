// Stand-in for an outside asset's script: while enabled, it moves and turns its object each frame by its per-second amounts.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
        public Vector3 movePerSecond;
        public Vector3 turnPerSecond;

        void Update()
        {
            transform.Translate(movePerSecond * Time.deltaTime);
            transform.Rotate(turnPerSecond * Time.deltaTime);
        }
    }
}
