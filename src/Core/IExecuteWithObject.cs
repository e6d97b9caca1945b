/*
 * A callable target that runs with a parameter and can be marked for deletion.
 */
namespace AppService.Core
{
    public interface IExecuteWithObject
    {
        object Target { get; }

        void ExecuteWithObject(object parameter);

        void MarkForDeletion();
    }
}
