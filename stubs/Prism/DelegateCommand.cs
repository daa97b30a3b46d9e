// A small replacement of Prism written for this project.
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;

namespace Prism.Commands;

public class DelegateCommand : ICommand
{
    private readonly Action<object> execute;
    private readonly SynchronizationContext context = SynchronizationContext.Current;
    private Func<bool> canExecute;

    public DelegateCommand(Action execute, Func<bool> canExecute = null) : this(_ => execute(), canExecute)
    {
    }

    private protected DelegateCommand(Action<object> execute, Func<bool> canExecute)
    {
        this.execute = execute;
        this.canExecute = canExecute ?? (() => true);
    }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter) => canExecute();

    public void Execute(object parameter) => execute(parameter);

    /// <summary>Raised on the thread that created the command.</summary>
    public void RaiseCanExecuteChanged()
    {
        if (context == null || context == SynchronizationContext.Current)
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            context.Post(_ => CanExecuteChanged?.Invoke(this, EventArgs.Empty), null);
        }
    }

    /// <summary>
    /// The expression becomes CanExecute, and CanExecuteChanged is raised whenever a property along
    /// its member chain (e.g. () => Owner.Flag) reports a change.
    /// </summary>
    public DelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
    {
        canExecute = canExecuteExpression.Compile();
        var path = new List<MemberInfo>();
        var node = canExecuteExpression.Body;
        for (; node is MemberExpression member; node = member.Expression)
        {
            path.Insert(0, member.Member);
        }
        if (node is ConstantExpression root)
        {
            Observe(root.Value, path, 0, new (INotifyPropertyChanged, PropertyChangedEventHandler)[path.Count]);
        }
        return this;
    }

    // Hooks the owner at this level and everything below it; a change re-hooks the levels below.
    private void Observe(object owner, List<MemberInfo> path, int level, (INotifyPropertyChanged Owner, PropertyChangedEventHandler Handler)[] hooks)
    {
        for (var i = level; i < hooks.Length; i++)
        {
            if (hooks[i].Owner != null) hooks[i].Owner.PropertyChanged -= hooks[i].Handler;
            hooks[i] = default;
        }
        if (level == path.Count || owner == null)
        {
            return;
        }
        var member = path[level];
        object Value() => member is PropertyInfo property ? property.GetValue(owner) : ((FieldInfo)member).GetValue(owner);
        if (owner is INotifyPropertyChanged notifier)
        {
            PropertyChangedEventHandler handler = (_, e) =>
            {
                if (e.PropertyName != member.Name) return;
                Observe(Value(), path, level + 1, hooks);
                RaiseCanExecuteChanged();
            };
            notifier.PropertyChanged += handler;
            hooks[level] = (notifier, handler);
        }
        Observe(Value(), path, level + 1, hooks);
    }
}

public class DelegateCommand<T> : DelegateCommand
{
    public DelegateCommand(Action<T> execute) : base(parameter => execute((T)parameter), null)
    {
    }

    public new DelegateCommand<T> ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
    {
        base.ObservesCanExecute(canExecuteExpression);
        return this;
    }
}
