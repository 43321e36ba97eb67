/*
 * Sums two Vector3 variables into the shared store variable, either once when the state is entered
 * or again on each update when everyFrame is set.
 */
namespace ICode.Actions
{
    using UnityEngine;

    [System.Serializable]
    [HelpUrl("https://docs.unity3d.com/Documentation/ScriptReference/Vector3-operator_add.html")]
    [Tooltip("Adds two vectors.")]
    [Category(Category.Vector3)]
    public class Add : StateAction
    {
        [Tooltip("Vector3 value.")]
        public FsmVector3 a;

        [Tooltip("Vector3 value to add.")]
        public FsmVector3 b;

        [Tooltip("Store the result.")]
        [Shared]
        public FsmVector3 store;
        
        [Tooltip("Execute the action every frame.")]
        public bool everyFrame;

        public Add()
            : base()
        {
        }

        public override void OnEnter()
        {
            this.store.Value = this.a.Value + this.b.Value;
            
            // Without everyFrame the action finishes right after the first sum. With it, OnUpdate
            // keeps recomputing, so a=(1,2,3) and b=(0,1,0) store (1,3,3) on every frame, and
            // later changes to a or b reach store.
            if(!this.everyFrame)
            {
                this.Finish();
            }
        }

        public override void OnUpdate()
        {
            this.store.Value = this.a.Value + this.b.Value;
        }
    }
}
