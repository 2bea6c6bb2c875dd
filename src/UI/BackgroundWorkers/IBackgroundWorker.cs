/*
 * Contract for work started with one untyped parameter and announced finished by a parameterless
 * event.
 */
namespace HomeBase.UI.BackgroundWorkers
{
    public delegate void BackgroundProcessCompletedEventDelegate();

    public interface IBackgroundWorker
    {
        void DoWorkInBackground(object param);
        event BackgroundProcessCompletedEventDelegate BackgroundProcessCompleted;
    }
}
