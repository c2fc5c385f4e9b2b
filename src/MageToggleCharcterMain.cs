/*
 * Makes a jump press in midair, once all jumps are spent, toggle the "Jet" state machine between
 * JetpackOn and Idle, and turns hovering off on landing.
 */
using EntityStates;
using EntityStates.Mage;
using RoR2;

namespace ConsoleArti
{
    public class MageToggleCharcterMain : GenericCharacterMain
    {
        private ETHelper helper;

        public override void OnEnter()
        {
            base.OnEnter();
            helper = gameObject.GetComponent<ETHelper>();
            // ProcessJump reads this machine through helper, so the object needs an ETHelper.
            helper.jetpackMachine = EntityStateMachine.FindByCustomName(gameObject, "Jet");
        }

        public override void ProcessJump()
        {
            bool hovering = helper.jetpackMachine.state is JetpackOn;

            // With maxJumpCount 1, the first airborne press jumps and the next one toggles the
            // hover.
            if (jumpInputReceived && !characterMotor.isGrounded && characterMotor.jumpCount >= characterBody.maxJumpCount)
            {
                helper.jetpackMachine.SetNextState(hovering ? (EntityState)new Idle() : new JetpackOn());
            }
            else
            {
                if (characterMotor.isGrounded && hovering)
                {
                    helper.jetpackMachine.SetNextState(new Idle());
                }
                // A grounded press or a press with jumps left jumps normally.
                base.ProcessJump();
            }
        }
    }
}
