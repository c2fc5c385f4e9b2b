/*
 * Plugin entry that, at load, attaches the helper component to the mage body prefab and puts the
 * custom main state on its "Body" state machine. When ArtificerExtended is loaded, the state comes
 * instead from a passive skill. That skill copies the prefab passive's name, description and icon
 * and replaces the first passive variant, so the state machine is not edited directly.
 */
using BepInEx;
using RoR2;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace ConsoleArti
{
    [BepInPlugin("com.ConsoleArti.ConsoleArti", "ConsoleArti", "1.0.0")]
    [BepInDependency("com.Borbo.ArtificerExtended", BepInDependency.DependencyFlags.SoftDependency)]
    public class Main : BaseUnityPlugin
    {
        internal static SkillLocator artiSkill;

        private void Awake()
        {
            // WaitForCompletion blocks so the prefab is changed synchronously in Awake, and every
            // instance spawned from it carries the component.
            GameObject mageBody = Addressables.LoadAssetAsync<GameObject>("RoR2/Base/Mage/MageBody.prefab").WaitForCompletion();
            mageBody.AddComponent<ETHelper>();

            // Checked at runtime so the ArtificerExtended types are only reached when that soft
            // dependency is actually loaded.
            if (BepInEx.Bootstrap.Chainloader.PluginInfos.ContainsKey("com.Borbo.ArtificerExtended"))
            {
                AECom.AECompatibility();
            }
            else
            {
                EntityStateMachine.FindByCustomName(mageBody, "Body").mainStateType = new EntityStates.SerializableEntityStateType(typeof(MageToggleCharcterMain));
            }
        }
    }

    public static class AECom
    {
        public static void AECompatibility()
        {
            Main.artiSkill = Addressables.LoadAssetAsync<GameObject>("RoR2/Base/Mage/MageBody.prefab").WaitForCompletion().GetComponent<SkillLocator>();

            ArtificerExtended.Passive.PassiveSkillDef passiveSkillDef = ScriptableObject.CreateInstance<ArtificerExtended.Passive.PassiveSkillDef>();
            passiveSkillDef.skillNameToken = Main.artiSkill.passiveSkill.skillNameToken;
            passiveSkillDef.skillDescriptionToken = Main.artiSkill.passiveSkill.skillDescriptionToken;
            passiveSkillDef.icon = Main.artiSkill.passiveSkill.icon;
            passiveSkillDef.canceledFromSprinting = false;
            passiveSkillDef.cancelSprintingOnActivation = false;

            // Main and initial state both use the custom state, while the default fields hold the
            // game's generic character state.
            passiveSkillDef.stateMachineDefaults = new ArtificerExtended.Passive.PassiveSkillDef.StateMachineDefaults[]
                {
                    new ArtificerExtended.Passive.PassiveSkillDef.StateMachineDefaults()
                    {
                        machineName = "Body",
                        mainState = new EntityStates.SerializableEntityStateType(typeof(MageToggleCharcterMain)),
                        initalState = new EntityStates.SerializableEntityStateType(typeof(MageToggleCharcterMain)),
                        defaultMainState = new EntityStates.SerializableEntityStateType(typeof(EntityStates.GenericCharacterMain)),
                        defaultInitalState = new EntityStates.SerializableEntityStateType(typeof(EntityStates.GenericCharacterMain))
                    }
                };

            // Overwrites the first variant rather than adding one, so this passive takes the
            // default slot.
            ArtificerExtended.ArtificerExtendedPlugin.magePassiveFamily.variants[0].skillDef = passiveSkillDef;
        }
    }
}
