using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
using PubSub;
using Xunit;

namespace Navigator.Tests.Stubs
{
    public class PubSubHubTests
    {
        private class Message
        {
        }

        private class DerivedMessage : Message
        {
        }

        /// <summary>Exposes the view model's own message helpers.</summary>
        private class ProbeViewModel : BaseViewModel
        {
            public ProbeViewModel() : base(new BaseViewModelArgs(null, null, null, null, null, null))
            {
            }

            public int Received { get; private set; }

            public void Listen()
            {
                SubscribeToMessages<Message>(m => Received++);
            }

            public void Say(DerivedMessage message)
            {
                PublishAMessage(message);
            }
        }

        [Fact]
        public async Task AViewModelGetsMessagesOfItsTypeAndDerivedOnes_UntilItCloses()
        {
            var listener = new ProbeViewModel();
            var speaker = new ProbeViewModel();
            listener.Listen();

            speaker.Say(new DerivedMessage());
            speaker.Say(null);
            await listener.OnClosing();
            speaker.Say(new DerivedMessage());

            Assert.Equal(2, listener.Received);
        }

        [Fact]
        public async Task UnsubscribeOfType_DropsOnlyTheHubsOwnHandlers_AndANewLambdaMatchesNothing()
        {
            var hub = new Hub();
            var owner = new object();
            int own = 0, byOwner = 0, asyncCalls = 0;
            var asyncDone = new TaskCompletionSource<bool>();
            hub.Subscribe<Message>(m => own++);
            hub.Subscribe<Message>(owner, m => byOwner++);
            hub.Subscribe<Message>(async m =>
            {
                await Task.Yield();
                asyncCalls++;
                asyncDone.TrySetResult(true);
            });

            hub.Unsubscribe<Message>(m => { });
            hub.Publish(new Message());
            await asyncDone.Task;
            hub.Unsubscribe<Message>();
            hub.Publish(new Message());

            Assert.Equal(1, own);
            Assert.Equal(1, asyncCalls);
            Assert.Equal(2, byOwner);
        }
    }
}
