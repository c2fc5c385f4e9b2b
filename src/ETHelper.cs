/*
 * Component attached to the mage body prefab at load; it holds only internal flags, timers and a
 * state machine reference for other code.
 */
using RoR2;
using UnityEngine;

namespace ConsoleArti
{
    public class ETHelper : MonoBehaviour
    {
        internal bool jumpUp = false;
        internal float graceTimer = 0;

        internal EntityStateMachine jetpackMachine;
        internal bool featherCheck;
        internal bool quailCheck;
        internal bool delayHover;
        internal bool tapJump;
        internal float delayTimer;
        internal bool autoJump;
        internal bool delayUp;
    }
}
