/*
 * The plainest concrete panel: Open shows its object and Close hides it.
 */
using System.Threading;
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.UI
{
    public class PlainUIPanel : UIPanel
    {
        public override UniTask Open(CancellationToken cts = default)
        {
            gameObject.SetActive(true);
            return UniTask.CompletedTask;
        }

        public override UniTask Close(CancellationToken cts = default)
        {
            gameObject.SetActive(false);
            return UniTask.CompletedTask;
        }
    }
}
