// Stand-in for UniTask (Cysharp.Threading.Tasks), which no registry here serves: only the
// UniTask<T> that TicketFormsApi returns, handing on to System.Threading.Tasks so it can be awaited.
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    public readonly struct UniTask<T>
    {
        private readonly Task<T> m_task;

        public UniTask(T result)
        {
            m_task = Task.FromResult(result);
        }

        public TaskAwaiter<T> GetAwaiter()
        {
            return m_task.GetAwaiter();
        }
    }
}
