/*
 * Delegate type taking the worker to run and its untyped parameter.
 */
namespace HomeBase.UI.BackgroundWorkers {
    public delegate void ProcessInBackgroundDelegate(IBackgroundWorker worker, object param);
}
