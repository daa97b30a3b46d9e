// A small replacement of Prism written for this project.
using System.Linq.Expressions;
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

    /// <summary>The expression becomes CanExecute.</summary>
    public DelegateCommand ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
    {
        // Unlike Prism, which also raises CanExecuteChanged when a property the expression reads
        // changes, this stub only compiles the expression, so the state refreshes only on
        // RaiseCanExecuteChanged.
        canExecute = canExecuteExpression.Compile();
        return this;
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
