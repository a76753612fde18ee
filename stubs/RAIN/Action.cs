// Stand-in for RAIN's core (RAIN.Action): the action base, its results and its context of named
// items, written from the calls of src/RAIN/Primitives. Not RAIN itself.
using System.Collections.Generic;
using RAIN.Core;

namespace RAIN.Action
{
    public enum ActionResult
    {
        SUCCESS,
        FAILURE,
        RUNNING
    }

    public class Action
    {
        public string actionName;
        public ActionContext actionContext;

        public virtual ActionResult Start(Agent agent, float deltaTime) { return ActionResult.SUCCESS; }

        public virtual ActionResult Execute(Agent agent, float deltaTime) { return ActionResult.SUCCESS; }

        public virtual ActionResult Stop(Agent agent, float deltaTime) { return ActionResult.SUCCESS; }
    }

    public class ActionContext
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();
        private readonly Dictionary<string, List<string>> _dependents = new Dictionary<string, List<string>>();

        public void AddContextItem<T>(string name, T item)
        {
            _items[name] = item;
            RemoveDependents(name);
        }

        // The default when the item is missing or of another type.
        public T GetContextItem<T>(string name)
        {
            object item;
            return _items.TryGetValue(name, out item) && item is T ? (T)item : default(T);
        }

        public void RemoveContextItem(string name)
        {
            _items.Remove(name);
            RemoveDependents(name);
        }

        public bool ContextItemExists(string name)
        {
            return _items.ContainsKey(name);
        }

        // Setting or removing dependsOn removes item, which no longer fits it.
        public void AddDependency(string item, string dependsOn)
        {
            List<string> dependents;
            if (!_dependents.TryGetValue(dependsOn, out dependents))
            {
                _dependents[dependsOn] = dependents = new List<string>();
            }
            dependents.Add(item);
        }

        private void RemoveDependents(string name)
        {
            List<string> dependents;
            if (_dependents.TryGetValue(name, out dependents))
            {
                foreach (string dependent in dependents)
                {
                    if (_items.ContainsKey(dependent))
                    {
                        RemoveContextItem(dependent);
                    }
                }
            }
        }
    }
}
