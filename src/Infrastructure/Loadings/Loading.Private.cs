/*
 * Completed holds only while CurrentProgress equals MaxProgress, not past it.
 */
namespace Code.Infrastructure.Loadings
{
    public partial class Loading
    {
        private void DoProgress()
        {
            CurrentProgress++;
            Completed = CurrentProgress == MaxProgress;
        }
    }
}
