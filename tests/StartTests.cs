/*
 * Boots the project with its console output captured and checks that the app machine lands in
 * TestingState with every context property set. It also checks that the captured log reports all
 * bindings done.
 */
using System.Linq;
using Code.Infrastructure.App;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartEntersTestingWithTheContextFilled()
        {
            var log = Game.Log(() =>
            {
                var app = Game.Start().Resolve<AppStateMachine>();
                Assert.Equal("TestingState", app.CurrentBaseState.GetType().Name);
                // The context property is non-public, so it is read by reflection; if it is
                // renamed, GetProperty returns null and this line throws instead of failing an
                // assertion.
                var context = typeof(AppStateMachine).GetProperty("StateMachineContext",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(app);
                Assert.All(context!.GetType().GetProperties(), p => Assert.NotNull(p.GetValue(context)));
                Assert.Same(app, ((AppStateMachineContext)context).StateMachine);
            });
            Assert.Contains("ALL BINDINGS DONE", log);
        }
    }
}
