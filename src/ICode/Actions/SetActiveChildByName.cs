/*
 * Each update, sets the active state of up to 19 objects that FsmUtility.FindChild finds under the
 * target by the given name, then gives them back that name. A numeric suffix is added to each
 * match so that the next search returns a different object, and a second pass looks up the
 * suffixed names to undo the renaming.
 */
using UnityEngine;

namespace ICode.Actions
{
    [Tooltip("Destroys all children of the target.")]
    [HelpUrl("http://docs.unity3d.com/Documentation/ScriptReference/Object.Destroy.html")]
    [Category(Category.GameObject)]
    [System.Serializable]
    public class SetActiveChildByName : StateAction
    {
        [SharedPersistent]
        [Tooltip("GameObject to use.")]
        public FsmGameObject gameObject;

        [InspectorLabel("Name")]
        [Tooltip("Name Object to find")]
        public FsmString _name;

        [Tooltip("Set Active")]
        public FsmBool Active;
        public override void OnUpdate()
        {
            GameObject obj = null;
            int index = 1;

            // There are 19 iterations, so at most 19 matches are handled. Renaming a match to, for
            // example, "Door1" keeps the next search for "Door" from finding it again.
            for (int i = 1; i < 20; i++)
            {
                obj = FsmUtility.FindChild(gameObject.Value, _name.Value, true);

                if (obj != null)
                {
                    obj.gameObject.name = _name.Value + index;
                    obj.gameObject.SetActive(Active.Value);
                    index++;
                }
            }


            index = 1;

            // The suffixes are tried in order from 1, and index grows only on a match. With three
            // matches, Door1, Door2 and Door3 become Door again.
            for (int i = 1; i < 20; i++)
            {
                obj = FsmUtility.FindChild(gameObject.Value, _name.Value + index, true);

                if (obj != null)
                {
                    obj.gameObject.name = _name.Value;
                    index++;
                }
            }

        }

    }
}
