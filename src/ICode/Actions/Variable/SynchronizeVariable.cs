/*
 * Mirrors a named variable from the ICodeBehaviour found by game object and group into the shared
 * store variable. On entry it subscribes DoSync to that variable's change event and then finishes
 * at once.
 */
namespace ICode.Actions.Variable
{
    using UnityEngine;

    [System.Serializable]
    [Tooltip("Similiar to GetVariable, but the variable will be still updated when you are not calling the action.")]
    [Category(ICode.Category.Variable)]
    public class SynchronizeVariable : StateAction
    {
        [Tooltip("GameObject that has a ICodeBehaviour component.")]
        [SharedPersistent]
        public FsmGameObject gameObject;

        [Tooltip("Group value of ICodeBehaviour to get the variable from.")]
        public FsmInt group;

        [Tooltip("Name of the variable to get.")]
        public FsmString variable;

        [Tooltip("The value to set.")]
        [Shared]
        [ParameterType]
        public FsmVariable store;

        /// <summary>
        /// Holds the variable subscribed to last time, so the next OnEnter can detach from it.
        /// </summary>
        private FsmVariable mVariable;

        public SynchronizeVariable()
            : base()
        {
        }

        public override void OnEnter()
        {
            // Detaching first keeps a re-entered state from adding a second listener or still
            // following an old target.
            if (this.mVariable != null)
            {
                this.mVariable.onVariableChange.RemoveListener(this.DoSync);
            }
            ICodeBehaviour behaviour = FsmUtility.GetBehaviour(this.gameObject.Value, this.group.Value);
            // If no behaviour or variable is found, nothing is subscribed and store keeps its
            // value, but the action still finishes.
            if (behaviour != null)
            {
                this.mVariable = behaviour.stateMachine.GetVariable(this.variable.Value);
                if (this.mVariable != null)
                {
                    // The listener outlives this action, so store keeps receiving every later
                    // change of the target variable even after Finish, until the next entry.
                    this.mVariable.onVariableChange.AddListener(this.DoSync);
                }
            }
            this.Finish();
        }

        private void DoSync(object value)
        {
            // Writes each value passed by the change event into store unchanged.
            this.store.SetValue(value);
        }
    }
}
