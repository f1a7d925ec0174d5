// Stand-in for the Composite UI Application Block (CAB) and ObjectBuilder, which no registry serves.
// A small working replacement of the parts this module calls: work items with services found
// through their parents, building objects with their dependencies, events joined by topic,
// commands, workspaces and state persistence.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.ObjectBuilder
{
    [AttributeUsage(AttributeTargets.Constructor)]
    public class InjectionConstructorAttribute : Attribute { }
}

namespace Microsoft.Practices.CompositeUI
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class CreateNewAttribute : Attribute { }

    public abstract class ModuleInit
    {
        public virtual void Load() { }
    }

    public class WorkItem
    {
        private WorkItem _parent;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        private readonly Dictionary<string, Command> _commands = new Dictionary<string, Command>();
        private readonly Dictionary<string, IWorkspace> _workspaces = new Dictionary<string, IWorkspace>();
        // Topic name -> subscribers; only the root work item's table is used, so topics join across work items.
        private readonly Dictionary<string, List<EventHandler<EventArgs>>> _topics = new Dictionary<string, List<EventHandler<EventArgs>>>();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public string ID { get; set; }
        public IDictionary<string, object> State { get; private set; }
        public ServiceCollection Services { get { return new ServiceCollection(this); } }
        public WorkItemCollection WorkItems { get { return new WorkItemCollection(this); } }
        public ItemCollection Items { get { return new ItemCollection(this); } }

        public CommandIndexer Commands { get { return new CommandIndexer(_commands); } }
        public WorkspaceIndexer Workspaces { get { return new WorkspaceIndexer(this); } }

        private WorkItem Root { get { return _parent == null ? this : _parent.Root; } }

        /// <summary>Reads this work item's saved state from the persistence service.</summary>
        public void Load()
        {
            State = Services.Get<IStatePersistenceService>().Load(ID);
        }

        protected virtual void OnBuiltUp() { }

        internal void AddChild(WorkItem child)
        {
            child._parent = this;
            child.BuildUp(child);
            child.OnBuiltUp();
        }

        internal object GetService(Type type)
        {
            object service;
            if (_services.TryGetValue(type, out service)) return service;
            return _parent == null ? null : _parent.GetService(type);
        }

        internal void AddService(Type type, object service) { _services[type] = service; }

        internal IWorkspace GetWorkspace(string name)
        {
            IWorkspace workspace;
            if (_workspaces.TryGetValue(name, out workspace)) return workspace;
            return _parent == null ? null : _parent.GetWorkspace(name);
        }

        internal void AddWorkspace(string name, IWorkspace workspace) { _workspaces[name] = workspace; }

        private object Resolve(Type type)
        {
            return type.IsInstanceOfType(this) ? this : GetService(type);
        }

        internal object Build(Type type)
        {
            ConstructorInfo ctor = Array.Find(type.GetConstructors(), c => c.IsDefined(typeof(Microsoft.Practices.ObjectBuilder.InjectionConstructorAttribute), false))
                ?? type.GetConstructor(Type.EmptyTypes);
            object[] args = Array.ConvertAll(ctor.GetParameters(), p => Resolve(p.ParameterType));
            return BuildUp(ctor.Invoke(args));
        }

        /// <summary>
        /// Sets [ServiceDependency] and [CreateNew] properties, joins [EventPublication] events,
        /// [EventSubscription] and [CommandHandler] methods, and registers a control's workspaces.
        /// </summary>
        internal object BuildUp(object item)
        {
            Type type = item.GetType();
            foreach (PropertyInfo property in type.GetProperties())
            {
                // In this stub a missing service sets the property to null. CAB throws for a
                // missing required service dependency.
                if (property.IsDefined(typeof(ServiceDependencyAttribute), true))
                    property.SetValue(item, Resolve(property.PropertyType), null);
                else if (property.IsDefined(typeof(CreateNewAttribute), true))
                    property.SetValue(item, Build(property.PropertyType), null);
            }
            foreach (EventInfo eventInfo in type.GetEvents())
            {
                foreach (EventPublicationAttribute publication in eventInfo.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                {
                    string topic = publication.Topic;
                    EventHandler<EventArgs> fire = delegate(object sender, EventArgs e) { Root.Fire(topic, sender, e); };
                    eventInfo.AddEventHandler(item, Delegate.CreateDelegate(eventInfo.EventHandlerType, fire.Target, fire.Method));
                }
            }
            foreach (MethodInfo method in type.GetMethods())
            {
                foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                {
                    Subscribe(subscription.Topic, item, method, subscription.Thread);
                }
                foreach (CommandHandlerAttribute handler in method.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                {
                    Commands[handler.CommandName].ExecuteAction += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), item, method);
                }
            }
            if (item is Control) RegisterWorkspaces((Control)item);
            return item;
        }

        private void RegisterWorkspaces(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is IWorkspace && !string.IsNullOrEmpty(child.Name)) AddWorkspace(child.Name, (IWorkspace)child);
                RegisterWorkspaces(child);
            }
        }

        private void Subscribe(string topic, object target, MethodInfo method, ThreadOption thread)
        {
            WorkItem root = Root;
            List<EventHandler<EventArgs>> subscribers;
            if (!root._topics.TryGetValue(topic, out subscribers)) root._topics[topic] = subscribers = new List<EventHandler<EventArgs>>();
            subscribers.Add(delegate(object sender, EventArgs e)
            {
                SendOrPostCallback call = delegate { method.Invoke(target, new object[] { sender, e }); };
                if (thread == ThreadOption.UserInterface && root._uiContext != null && SynchronizationContext.Current != root._uiContext)
                    root._uiContext.Send(call, null);
                else
                    call(null);
            });
        }

        private void Fire(string topic, object sender, EventArgs e)
        {
            List<EventHandler<EventArgs>> subscribers;
            if (!_topics.TryGetValue(topic, out subscribers)) return;
            foreach (EventHandler<EventArgs> subscriber in subscribers.ToArray()) subscriber(sender, e);
        }

        public struct ServiceCollection
        {
            private readonly WorkItem _owner;
            internal ServiceCollection(WorkItem owner) { _owner = owner; }
            public void Add<TService>(TService service) { _owner.AddService(typeof(TService), service); }
            public TService Get<TService>() { return (TService)_owner.GetService(typeof(TService)); }
        }

        public struct WorkItemCollection
        {
            private readonly WorkItem _owner;
            internal WorkItemCollection(WorkItem owner) { _owner = owner; }
            public TWorkItem AddNew<TWorkItem>() where TWorkItem : WorkItem, new()
            {
                TWorkItem child = new TWorkItem();
                _owner.AddChild(child);
                return child;
            }
        }

        public struct ItemCollection
        {
            private readonly WorkItem _owner;
            internal ItemCollection(WorkItem owner) { _owner = owner; }
            public TItem AddNew<TItem>() { return (TItem)_owner.Build(typeof(TItem)); }
            public object AddNew(Type type) { return _owner.Build(type); }
        }

        public struct CommandIndexer
        {
            private readonly Dictionary<string, Command> _commands;
            internal CommandIndexer(Dictionary<string, Command> commands) { _commands = commands; }
            public Command this[string name]
            {
                get
                {
                    Command command;
                    if (!_commands.TryGetValue(name, out command)) _commands[name] = command = new Command();
                    return command;
                }
            }
        }

        public struct WorkspaceIndexer
        {
            private readonly WorkItem _owner;
            internal WorkspaceIndexer(WorkItem owner) { _owner = owner; }
            public IWorkspace this[string name] { get { return _owner.GetWorkspace(name); } }
            public void Add(IWorkspace workspace, string name) { _owner.AddWorkspace(name, workspace); }
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Commands
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName) { CommandName = commandName; }
        public string CommandName { get; private set; }
    }

    public class Command
    {
        public event EventHandler ExecuteAction;

        public void Execute()
        {
            if (ExecuteAction != null) ExecuteAction(this, EventArgs.Empty);
        }

        /// <summary>Runs the command whenever the invoker raises the named event (a menu item's or button's Click).</summary>
        public void AddInvoker(object invoker, string eventName)
        {
            invoker.GetType().GetEvent(eventName).AddEventHandler(invoker, new EventHandler(delegate { Execute(); }));
        }
    }
}

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// This stub has only Publisher and UserInterface. CAB's ThreadOption also has Background.
    /// </summary>
    public enum ThreadOption { Publisher, UserInterface }

    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic) { Topic = topic; }
        public string Topic { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic, ThreadOption thread) { Topic = topic; Thread = thread; }
        public string Topic { get; private set; }
        public ThreadOption Thread { get; private set; }
    }
}

namespace Microsoft.Practices.CompositeUI.Services
{
    /// <summary>
    /// CAB's state persistence service also saves and removes state. This interface can only check
    /// for state and load it.
    /// </summary>
    public interface IStatePersistenceService
    {
        bool Contains(string id);
        IDictionary<string, object> Load(string id);
    }

    /// <summary>Keeps saved work item state in memory for the life of the shell.</summary>
    public class MemoryStatePersistenceService : IStatePersistenceService
    {
        /// <summary>
        /// Nothing in this stub ever fills this dictionary. So Contains is false for every id, and
        /// Load throws KeyNotFoundException, which makes WorkItem.Load throw as well.
        /// </summary>
        private readonly Dictionary<string, IDictionary<string, object>> _states = new Dictionary<string, IDictionary<string, object>>();
        public bool Contains(string id) { return _states.ContainsKey(id); }
        public IDictionary<string, object> Load(string id) { return _states[id]; }
    }
}

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    public interface IWorkspace
    {
        void Show(object smartPart);
        void Close(object smartPart);
    }
}

namespace Microsoft.Practices.CompositeUI.WinForms
{
    /// <summary>Shows one smart part at a time, filling the workspace; the last shown lies on top.</summary>
    public class DeckWorkspace : Panel, IWorkspace
    {
        public void Show(object smartPart)
        {
            Control control = (Control)smartPart;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.BringToFront();
        }

        public void Close(object smartPart)
        {
            Controls.Remove((Control)smartPart);
            ((Control)smartPart).Dispose();
        }
    }
}
