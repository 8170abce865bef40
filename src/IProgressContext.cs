/*
 * Defines a contract letting a worker report progress and status, finish, and check cancellation.
 */
namespace elteMex
{
    public delegate void ProgressWorkerDelegate(IProgressContext progressContext);

    public interface IProgressContext
    {
        void UpdateProgress(double progress);
        void UpdateStatus(string status);
        void Finish();
        bool Canceled { get; }
    }
}
