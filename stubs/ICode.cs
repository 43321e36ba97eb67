// A small working replacement for the ICode state-machine framework, which can't be had here,
// written from its callers in src/: only the members they call. Whoever runs an action calls
// OnEnter, then OnUpdate at each frame until the action is finished.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ICode
{
    public enum Category { GameObject, Vector3, Variable }

    // Inspector markers; they change nothing at run time.
    public class TooltipAttribute : Attribute { public TooltipAttribute(string text) { } }
    public class HelpUrlAttribute : Attribute { public HelpUrlAttribute(string url) { } }
    public class CategoryAttribute : Attribute { public CategoryAttribute(Category category) { } }
    public class InspectorLabelAttribute : Attribute { public InspectorLabelAttribute(string label) { } }
    public class SharedAttribute : Attribute { }
    public class SharedPersistentAttribute : Attribute { }
    public class ParameterTypeAttribute : Attribute { }

    public abstract class StateAction
    {
        public bool IsFinished { get; private set; }

        public virtual void OnEnter() { }

        public virtual void OnUpdate() { }

        public void Finish() { IsFinished = true; }
    }

    public class VariableChangeEvent
    {
        private readonly List<Action<object>> mListeners = new List<Action<object>>();

        public void AddListener(Action<object> listener) { mListeners.Add(listener); }

        public void RemoveListener(Action<object> listener) { mListeners.Remove(listener); }

        public void Invoke(object value) { foreach (Action<object> listener in mListeners.ToArray()) listener(value); }
    }

    public class FsmVariable
    {
        public readonly VariableChangeEvent onVariableChange = new VariableChangeEvent();

        public object Value { get; private set; }

        public void SetValue(object value)
        {
            Value = value;
            onVariableChange.Invoke(value);
        }
    }

    public class FsmVariable<T> : FsmVariable
    {
        public new T Value
        {
            get { return base.Value is T ? (T)base.Value : default(T); }
            set { SetValue(value); }
        }
    }

    public class FsmGameObject : FsmVariable<GameObject> { }
    public class FsmString : FsmVariable<string> { }
    public class FsmBool : FsmVariable<bool> { }
    public class FsmInt : FsmVariable<int> { }
    public class FsmVector3 : FsmVariable<Vector3> { }

    public class StateMachine
    {
        private readonly Dictionary<string, FsmVariable> mVariables = new Dictionary<string, FsmVariable>();

        public void SetVariable(string name, object value)
        {
            FsmVariable variable = GetVariable(name);
            if (variable == null)
                mVariables[name] = variable = new FsmVariable();
            variable.SetValue(value);
        }

        public FsmVariable GetVariable(string name)
        {
            FsmVariable variable;
            return mVariables.TryGetValue(name, out variable) ? variable : null;
        }
    }

    public class ICodeBehaviour : MonoBehaviour
    {
        public int group;
        public StateMachine stateMachine = new StateMachine();
    }

    public static class FsmUtility
    {
        public static ICodeBehaviour GetBehaviour(GameObject gameObject)
        {
            return gameObject.GetComponents<ICodeBehaviour>().FirstOrDefault();
        }

        public static ICodeBehaviour GetBehaviour(GameObject gameObject, int group)
        {
            return gameObject.GetComponents<ICodeBehaviour>().FirstOrDefault(b => b.group == group);
        }

        // Depth first; an inactive object and what it holds are passed over unless includeInactive.
        public static GameObject FindChild(GameObject root, string name, bool includeInactive)
        {
            for (int i = 0; i < root.transform.childCount; i++)
            {
                GameObject child = root.transform.GetChild(i).gameObject;
                if (!includeInactive && !child.activeSelf)
                    continue;
                if (child.name == name)
                    return child;
                GameObject found = FindChild(child, name, includeInactive);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
