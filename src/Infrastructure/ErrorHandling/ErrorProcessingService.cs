/*
 * Reports the project's error codes; an error is logged, and the caller goes on.
 */
using UnityEngine;

namespace Code.Infrastructure.ErrorHandling
{
    public enum ErrorCode
    {
        NonExistingsceneId
    }

    public static class ErrorProcessingService
    {
        public static void SetError(ErrorCode errorCode) => Debug.LogError($"Error: {errorCode}");
    }
}
