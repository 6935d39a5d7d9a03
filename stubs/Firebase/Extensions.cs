// Stand-in for the cloud SDK's task extensions (Firebase.Extensions): continuations run on the
// engine stand-in's main thread, inside its frame loop.
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            return task.ContinueWith(continuation, CancellationToken.None, TaskContinuationOptions.None, Engine.MainThread);
        }

        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            return task.ContinueWith(continuation, CancellationToken.None, TaskContinuationOptions.None, Engine.MainThread);
        }
    }
}
