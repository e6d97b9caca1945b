// Stand-in for the maker's TS.MvvmLight assembly (TS.MvvmLight.Messaging), which can't be had here.
// It hands on to the served MvvmLightLibs messenger and adds a Default of this type.
namespace TS.MvvmLight.Messaging
{
    public interface IMessenger : GalaSoft.MvvmLight.Messaging.IMessenger
    {
    }

    public class Messenger : GalaSoft.MvvmLight.Messaging.Messenger, IMessenger
    {
        public new static IMessenger Default { get; } = new Messenger();
    }
}
