/*
 * Runs background threads in two ways: StartThread starts caller-built threads while fewer than
 * Size are live, and Start launches Size workers that take ThreadStart items from a shared queue.
 * The queue, the running and paused flags and the busy count are all guarded by locking the queue.
 * Workers wait on that same monitor until work arrives, Resume is called or Stop ends them. Queued
 * items run only after Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Valletor.SharpSeoMaster.SeoSpirit
{
    /// <summary>
    /// 精灵线程池，实现指定线程池的创建、启动和回置！
    /// </summary>
    public class ValmetroThreadPool
    {
        /// <summary>
        /// 线程列表
        /// </summary>
        private List<Thread> threads;
        /// <summary>
        /// 线程池大小
        /// </summary>
        private int size;
        /// <summary>
        /// 线程池大小
        /// </summary>
        public int Size
        {
            get { return size; }
            // A new size affects only later StartThread and Start calls; live threads are not
            // stopped.
            set { this.size = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="size"></param>
        public ValmetroThreadPool(int size)
        {
            this.size = size;
            this.threads = new List<Thread>();
        }
        /// <summary>
        /// 停止全部线程
        /// </summary>
        public void StopAll()
        {
            foreach (var t in this.threads)
            {
                // Masking out the Background bit lets background threads compare equal to Running
                // or WaitSleepJoin; unstarted and finished threads are skipped.
                if ((t.ThreadState & ~ThreadState.Background) == ThreadState.Running || (t.ThreadState & ~ThreadState.Background) == ThreadState.WaitSleepJoin)
                {
                    t.Abort();
                }
            }
        }
        /// <summary>
        /// 是否检查完成
        /// </summary>
        public bool AllDone
        {
            get
            {
                bool alldone = true;
                // With no thread ever started, the pool reports not done.
                if (threads.Count == 0) return false;
                foreach (var t in this.threads)
                {
                    if ((t.ThreadState & ~ThreadState.Background) == ThreadState.Running || (t.ThreadState & ~ThreadState.Background) == ThreadState.WaitSleepJoin)
                    {
                        alldone = false;
                        break;
                    }
                }
                return alldone;
            }
        }
        /// <summary>
        /// 启动线程
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool StartThread(Thread t)
        {
            // Only running or blocked threads count toward the limit; finished threads stay in the
            // list but free their slot. Example: with Size 3, two live threads and five finished
            // ones, one more thread is accepted.
            if (this.threads.Count(th => (th.ThreadState & ~ThreadState.Background) == ThreadState.Running ||
                (th.ThreadState & ~ThreadState.Background) == ThreadState.WaitSleepJoin) >= this.size)
            {
                System.Diagnostics.Debug.WriteLine("Thread pool is full now!");
                return false;
            }

            t.Name = "SEO_Sync_" + t.ManagedThreadId;
            t.IsBackground = true;
            t.Priority = ThreadPriority.Highest;
            this.threads.Add(t);
            t.Start();
            System.Diagnostics.Debug.WriteLine("Thread:" + t.Name+" started with thread pool now!");
            return true;
        }

        private readonly Queue<ThreadStart> work = new Queue<ThreadStart>();
        private bool running;
        private bool paused;
        private int busy;

        /// <summary>
        /// 没有待执行和正在执行的工作项
        /// </summary>
        public bool Idle
        {
            // busy is raised under the same lock as the dequeue, so Idle never reports true while
            // a taken item has not yet run.
            get { lock (work) return work.Count == 0 && busy == 0; }
        }

        /// <summary>
        /// 加入工作项：线程池启动后由池中线程依次执行
        /// </summary>
        public void QueueWorkItem(ThreadStart item)
        {
            lock (work)
            {
                work.Enqueue(item);
                Monitor.PulseAll(work);
            }
        }

        /// <summary>
        /// 启动线程池：Size 个线程执行工作项
        /// </summary>
        public void Start()
        {
            // running is set before the workers start, otherwise a worker could find it false and
            // return at once. Workers refused because live threads already fill the pool are not
            // started.
            lock (work) running = true;
            for (int i = 0; i < size; i++)
                StartThread(new Thread(Work));
        }

        /// <summary>
        /// 停止：丢弃未执行的工作项，线程做完手头的工作后退出
        /// </summary>
        public void Stop()
        {
            lock (work)
            {
                running = false;
                // Clearing the queue and running under one lock means no worker can dequeue after
                // Stop; a worker busy with an item finishes it, then sees running false and
                // returns.
                work.Clear();
                Monitor.PulseAll(work);
            }
        }

        public void Pause()
        {
            // No pulse is needed here, since workers check paused before each dequeue.
            lock (work) paused = true;
        }

        public void Resume()
        {
            lock (work)
            {
                paused = false;
                Monitor.PulseAll(work);
            }
        }

        private void Work()
        {
            while (true)
            {
                ThreadStart item;
                lock (work)
                {
                    // The condition is checked again after every wake-up because a pulse does not
                    // promise work: another worker may have taken the item, or the pool may be
                    // paused. Stop ends the wait by turning running false.
                    while (running && (paused || work.Count == 0))
                        Monitor.Wait(work);
                    if (!running)
                        return;
                    item = work.Dequeue();
                    busy++;
                }
                try
                {
                    // The item runs outside the lock, so other workers can dequeue and callers can
                    // queue meanwhile.
                    item();
                }
                catch (Exception ex)
                {
                    // A failed item (e.g. its window closed meanwhile) must not end the program.
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                }
                lock (work) busy--;
            }
        }
    }
}
