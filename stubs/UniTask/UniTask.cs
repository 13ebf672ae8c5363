// Stand-in for UniTask (Cysharp.Threading.Tasks): awaitable UniTask, UniTask<T> and UniTaskVoid with
// their async method builders, run on the one engine thread. Yield, WaitUntil and WaitWhile continue
// on the engine's next frame (EngineLoop.Frame); continuations run when their task completes.
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Cysharp.Threading.Tasks
{
    public enum UniTaskStatus
    {
        Pending,
        Succeeded,
        Faulted,
        Canceled
    }

    /// <summary>The completion that a pending UniTask waits for.</summary>
    public sealed class UniTaskCompletionSource
    {
        Action _continuations;
        Exception _error;
        internal object Result;
        public UniTaskStatus Status { get; private set; }

        /// <summary>
        /// Returns nothing, whereas UniTask's TrySetResult returns a bool saying whether this call
        /// completed the source; a later completion is silently ignored either way.
        /// </summary>
        public void TrySetResult(object result = null) => Complete(UniTaskStatus.Succeeded, result, null);

        public void TrySetException(Exception error) =>
            Complete(error is OperationCanceledException ? UniTaskStatus.Canceled : UniTaskStatus.Faulted, null, error);

        void Complete(UniTaskStatus status, object result, Exception error)
        {
            if (Status != UniTaskStatus.Pending)
                return;
            (Status, Result, _error) = (status, result, error);
            var continuations = _continuations;
            _continuations = null;
            continuations?.Invoke();
        }

        internal void OnCompleted(Action continuation)
        {
            if (Status == UniTaskStatus.Pending)
                _continuations += continuation;
            else
                continuation();
        }

        internal object GetResult()
        {
            if (_error != null)
                ExceptionDispatchInfoThrow(_error);
            if (Status == UniTaskStatus.Pending)
                throw new InvalidOperationException("UniTask is not completed");
            return Result;
        }

        static void ExceptionDispatchInfoThrow(Exception e) => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        readonly UniTaskCompletionSource _source;
        public UniTask(UniTaskCompletionSource source) => _source = source;
        public static UniTask CompletedTask => default;
        /// <summary>
        /// Each call makes a fresh awaiter over the shared source, so one UniTask can be awaited
        /// more than once here, whereas UniTask allows only a single await.
        /// </summary>
        public Awaiter GetAwaiter() => new(_source);

        public static UniTask<T> FromResult<T>(T value) => new(value);

        public static UniTask Yield(CancellationToken cancellationToken = default) =>
            WaitUntil(() => true, cancellationToken);

        public static UniTask WaitWhile(Func<bool> predicate, CancellationToken cancellationToken = default) =>
            WaitUntil(() => !predicate(), cancellationToken);

        /// <summary>Checks the predicate on each following frame and completes on the first that holds.</summary>
        public static UniTask WaitUntil(Func<bool> predicate, CancellationToken cancellationToken = default)
        {
            var source = new UniTaskCompletionSource();
            void Check()
            {
                if (cancellationToken.IsCancellationRequested)
                    source.TrySetException(new OperationCanceledException(cancellationToken));
                else if (predicate())
                    source.TrySetResult();
                else
                    EngineLoop.OnNextFrame(Check);
            }
            EngineLoop.OnNextFrame(Check);
            return new UniTask(source);
        }

        /// <summary>Completes (without throwing) once the token is cancelled.</summary>
        public static UniTask WaitUntilCanceled(CancellationToken cancellationToken)
        {
            var source = new UniTaskCompletionSource();
            cancellationToken.Register(() => source.TrySetResult());
            return new UniTask(source);
        }

        public static async UniTask<(T1, T2)> WhenAll<T1, T2>(UniTask<T1> task1, UniTask<T2> task2) =>
            (await task1, await task2);

        public static async UniTask<(T1, T2, T3, T4)> WhenAll<T1, T2, T3, T4>(UniTask<T1> task1, UniTask<T2> task2,
            UniTask<T3> task3, UniTask<T4> task4) => (await task1, await task2, await task3, await task4);

        public void Forget()
        {
            var source = _source;
            Run(source, () => Log(source));
        }

        internal static void Run(UniTaskCompletionSource source, Action continuation)
        {
            if (source == null)
                continuation();
            else
                source.OnCompleted(continuation);
        }

        internal static void Log(UniTaskCompletionSource source)
        {
            try
            {
                source?.GetResult();
            }
            catch (Exception e) when (e is not OperationCanceledException)
            {
                Debug.LogException(e);
            }
        }

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly UniTaskCompletionSource _source;
            internal Awaiter(UniTaskCompletionSource source) => _source = source;
            public bool IsCompleted => _source == null || _source.Status != UniTaskStatus.Pending;
            public void GetResult() => _source?.GetResult();
            public void OnCompleted(Action continuation) => Run(_source, continuation);
            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        readonly UniTaskCompletionSource _source;
        readonly T _value;
        public UniTask(T value) => (_source, _value) = (null, value);
        public UniTask(UniTaskCompletionSource source) => (_source, _value) = (source, default);
        public Awaiter GetAwaiter() => new(this);
        public static implicit operator UniTask(UniTask<T> task) => new(task._source);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly UniTask<T> _task;
            internal Awaiter(UniTask<T> task) => _task = task;
            public bool IsCompleted => _task._source == null || _task._source.Status != UniTaskStatus.Pending;
            public T GetResult() => _task._source == null ? _task._value : (T)_task._source.GetResult();
            public void OnCompleted(Action continuation) => UniTask.Run(_task._source, continuation);
            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        /// <summary>An async UniTaskVoid runs on by itself; its exceptions are logged.</summary>
        public void Forget()
        {
        }
    }

    public static class UniTaskExtensions
    {
        /// <summary>
        /// Reads Result at once, whereas UniTask's own extension waits for the operation to
        /// complete and throws if it fails.
        /// </summary>
        public static UniTask<T> ToUniTask<T>(this AsyncOperationHandle<T> handle) => new(handle.Result);
    }

    /// <summary>Builders are classes, so the boxed state machine and its caller share one builder.
    /// The compiler looks for a builder's members on the builder type itself, so each declares them.</summary>
    public sealed class AsyncUniTaskMethodBuilder
    {
        readonly BuilderCore _core = new();
        public static AsyncUniTaskMethodBuilder Create() => new();
        public UniTask Task => new(_core.Source);
        public void SetResult() => _core.Source.TrySetResult();
        public void SetException(Exception exception) => _core.SetException(exception);
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void Start<TStateMachine>(ref TStateMachine machine) where TStateMachine : IAsyncStateMachine => machine.MoveNext();
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine machine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _core.Await(awaiter, machine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine machine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _core.Await(awaiter, machine);
    }

    public sealed class AsyncUniTaskMethodBuilder<T>
    {
        readonly BuilderCore _core = new();
        public static AsyncUniTaskMethodBuilder<T> Create() => new();
        public UniTask<T> Task => new(_core.Source);
        public void SetResult(T result) => _core.Source.TrySetResult(result);
        public void SetException(Exception exception) => _core.SetException(exception);
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void Start<TStateMachine>(ref TStateMachine machine) where TStateMachine : IAsyncStateMachine => machine.MoveNext();
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine machine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _core.Await(awaiter, machine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine machine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _core.Await(awaiter, machine);
    }

    /// <summary>An async UniTaskVoid runs on by itself; an exception it ends with is logged.</summary>
    public sealed class AsyncUniTaskVoidMethodBuilder
    {
        readonly BuilderCore _core = new() { LogErrors = true };
        public static AsyncUniTaskVoidMethodBuilder Create() => new();
        public UniTaskVoid Task => default;
        public void SetResult() => _core.Source.TrySetResult();
        public void SetException(Exception exception) => _core.SetException(exception);
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void Start<TStateMachine>(ref TStateMachine machine) where TStateMachine : IAsyncStateMachine => machine.MoveNext();
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine machine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _core.Await(awaiter, machine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine machine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _core.Await(awaiter, machine);
    }

    internal sealed class BuilderCore
    {
        public readonly UniTaskCompletionSource Source = new();
        public bool LogErrors;
        Action _moveNext;

        public void SetException(Exception exception)
        {
            Source.TrySetException(exception);
            if (LogErrors)
                UniTask.Log(Source);
        }

        /// <summary>The first await boxes the state machine once; later awaits resume that same box.</summary>
        public void Await<TAwaiter>(TAwaiter awaiter, IAsyncStateMachine machine) where TAwaiter : INotifyCompletion
        {
            _moveNext ??= machine.MoveNext;
            awaiter.OnCompleted(_moveNext);
        }
    }
}
