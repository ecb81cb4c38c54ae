/*
 * Defines a chain of actions that run over a shared context object. A Service holds its successor
 * in DecoratedAction and reaches it only through ExecuteNext, so services stack into one pipeline
 * that the caller enters at the outermost element. ConcurrentService runs Execute on a worker
 * thread through ThreadExecute, keeps any exception text in Message and sets a ManualResetEvent
 * when it finishes. MultiServices keeps a list of concurrent services: ExecuteServices resets each
 * one and starts it on its own STA thread, WaitAll blocks until each has signalled, and GetError
 * gathers their messages. The empty LoadService, PreParsingService and PostParsingService classes
 * fix the context type to IReadContext or IWriteContext.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common
{
    /// <summary>
    /// Delegate Action
    /// </summary>
    public abstract class Action<T>
    {
        /// <summary>
        /// Each step implements this. The chain moves on only when an implementation calls
        /// ExecuteNext.
        /// </summary>
        public abstract object Execute(T param);
    }

    /// <summary>
    /// Service
    /// </summary>
    public abstract class Service<T> : Action<T>
    {
        /// <summary>
        /// Decorated Service実行元が設定可能。
        /// </summary>
        private Action<T> decoratedAction;

        /// <summary>
        /// Decorated Action
        /// </summary>
        public Action<T> DecoratedAction
        {
            get
            {
                return decoratedAction;
            }

            set
            {
                decoratedAction = value;
            }
        }

        /// <summary>
        /// netxt actionを実行する。
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected object ExecuteNext(T param)
        {
            // A null successor marks the end of the chain, so the last service gets null back
            // instead of failing.
            if (decoratedAction != null)
            {
                return decoratedAction.Execute(param);
            }
            else
            {
                return null;
            }
        }

    }

    /// <summary>
    /// Concurrent Service 
    /// </summary>
    public abstract class ConcurrentService<T> : Service<T>
    {
        /// <summary>
        /// ドキュメントロードスレッドの終了を通知するイベント
        /// </summary>
        private System.Threading.ManualResetEvent doneEvent = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Call this before each new thread is started. The event is manual-reset, so without this
        /// IsDone would return at once on the previous run's signal, and an old error message would
        /// still be reported.
        /// </summary>
        public void Reset()
        {
            this.message = string.Empty;
            this.doneEvent.Reset();
        }

        /// <summary>
        /// Callback Done
        /// </summary>
        /// <returns></returns>
        public bool IsDone()
        {
            // Blocks the caller until ThreadExecute sets the event. The result is always true, so
            // the call is used only for the wait, and it never returns if ThreadExecute does not
            // run after the last Reset.
            doneEvent.WaitOne();
            return true;
        }

        /// <summary>
        /// Exception Message
        /// </summary>
        private string message;

        /// <summary>
        /// Exception Message
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// This is the ParameterizedThreadStart entry point, which can only pass object, so the
        /// value is cast back to T. A param of another type makes the cast throw, and that failure
        /// lands in Message like any other.
        /// </summary>
        public void ThreadExecute(object param)
        {
            try
            {
                Execute((T)param);
            }
            catch (System.Exception exception)
            {
                // The exception is not rethrown on the worker thread. ToString keeps the type,
                // message and stack trace for GetError.
                message = exception.ToString();
            }
            finally
            {
                // This runs in finally so that the event is set even after a failure; otherwise
                // WaitAll would wait forever on this service.
                ShutdownDispatcherIfAny();
                doneEvent.Set();
            }
        }

        private void ShutdownDispatcherIfAny()
        {
            try
            {
                // Dispatcher.FromThread returns null when no WPF dispatcher was created on this
                // thread, so there is nothing to shut down for services that never touched WPF
                // objects.
                System.Windows.Threading.Dispatcher dispatcher =
                    System.Windows.Threading.Dispatcher.FromThread(System.Threading.Thread.CurrentThread);

                if (dispatcher != null)
                {
                    dispatcher.InvokeShutdown();
                }
            }
            catch
            {
                // noop
            }
        }
    }

    /// <summary>
    /// MultiServices
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class MultiServices<T> : Service<T>
    {
        private System.Collections.Generic.List<ConcurrentService<T>> services = new System.Collections.Generic.List<ConcurrentService<T>>();
        
        public void AddService(ConcurrentService<T> service)
        {
            services.Add(service);
        }

        /// <summary>
        /// Execute all service concurrently.
        /// </summary>
        /// <param name="param"></param>
        protected void ExecuteServices(T param)
        {
            // Each service gets its own thread, and every thread receives the same param object,
            // so the services share one context while they run at the same time.
            foreach (ConcurrentService<T> service in services)
            {
                service.Reset();
                System.Threading.Thread thread =
                    new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(service.ThreadExecute));
                // WPF objects can only be created on STA threads, and a new thread defaults to
                // MTA, so this has to be set before Start.
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                // The threads are not joined here. Callers follow with WaitAll before they read
                // results or call GetError.
                thread.Start(param);
            }
        }

        /// <summary>
        /// Retrieve all error message from services.
        /// </summary>
        /// <returns></returns>
        protected string GetError()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (var service in services)
            {
                // Only failed services add an entry: the type name, the message and a blank line.
                // When nothing failed, the result is an empty string.
                if (!string.IsNullOrEmpty(service.Message))
                {
                    builder.AppendLine(service.GetType().ToString());
                    builder.AppendLine(service.Message);
                    builder.AppendLine();
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Waiting for all services finish execution
        /// </summary>
        protected void WaitAll()
        {
            // The services are waited on one after another, so the wait ends when the slowest one
            // finishes. The order does not matter because each event stays set.
            foreach (var service in services)
            {
                service.IsDone();
            }
        }
    }

    /// <summary>
    /// LoadService
    /// </summary>
    public abstract class LoadService<T> : ConcurrentService<IReadContext>
    {
    }

    /// <summary>
    /// PreParsingService
    /// </summary>
    public abstract class PreParsingService<T> : Service<IWriteContext>
    {
    }

    /// <summary>
    /// PostParsingService
    /// </summary>
    public abstract class PostParsingService<T> : Service<IWriteContext>
    {

    } 
}
