// Stands in for Behaviors.Forms: a behavior that runs its actions when the named event of its element fires.
using System;
using System.Reflection;
using Xamarin.Forms;

namespace Behaviors
{
    public interface IAction
    {
        bool Execute(object sender, object parameter);
    }

    /// <summary>
    /// Subscribes by reflection to the event <see cref="EventName"/> of the element it is attached to; each time it fires,
    /// every action gets the behavior's binding context (the element's) and runs.
    /// </summary>
    [ContentProperty("Actions")]
    public class EventHandlerBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventHandlerBehavior), null, propertyChanged: OnEventNameChanged);

        private static readonly MethodInfo OnEventMethod = typeof(EventHandlerBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));

        private VisualElement associatedObject;
        private EventInfo eventInfo;
        private Delegate eventHandler;

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public ActionCollection Actions { get; } = new ActionCollection();

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            associatedObject = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnAssociatedBindingContextChanged;
            RegisterEvent(EventName);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            DeregisterEvent();
            bindable.BindingContextChanged -= OnAssociatedBindingContextChanged;
            associatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventHandlerBehavior)bindable;
            if (behavior.associatedObject == null)
            {
                return;
            }

            behavior.DeregisterEvent();
            behavior.RegisterEvent((string)newValue);
        }

        private void OnAssociatedBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = associatedObject.BindingContext;
        }

        private void RegisterEvent(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            eventInfo = associatedObject.GetType().GetRuntimeEvent(name);
            if (eventInfo == null)
            {
                throw new ArgumentException($"EventHandlerBehavior: Can't register the '{name}' event.");
            }

            eventHandler = OnEventMethod.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(associatedObject, eventHandler);
        }

        private void DeregisterEvent()
        {
            if (eventInfo != null && eventHandler != null)
            {
                eventInfo.RemoveEventHandler(associatedObject, eventHandler);
            }

            eventInfo = null;
            eventHandler = null;
        }

        private void OnEvent(object sender, object eventArgs)
        {
            foreach (BindableObject bindable in Actions)
            {
                bindable.BindingContext = BindingContext;
                ((IAction)bindable).Execute(sender, eventArgs);
            }
        }
    }

    public class ActionCollection : System.Collections.ObjectModel.ObservableCollection<BindableObject>
    {
    }

    /// <summary>
    /// Runs <see cref="Command"/> with <see cref="CommandParameter"/>, or else with the event's arguments, when it can execute.
    /// </summary>
    public class InvokeCommandAction : BindableObject, IAction
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(InvokeCommandAction));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction));

        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public bool Execute(object sender, object parameter)
        {
            object resolvedParameter = CommandParameter ?? parameter;
            if (Command == null || !Command.CanExecute(resolvedParameter))
            {
                return false;
            }

            Command.Execute(resolvedParameter);
            return true;
        }
    }
}
