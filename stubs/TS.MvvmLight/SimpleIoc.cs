// Stand-in for the maker's TS.MvvmLight assembly (TS.MvvmLight.Ioc), which can't be had here.
// It hands on to the served MvvmLightLibs container and adds a Default of this type.
namespace TS.MvvmLight.Ioc
{
    public interface ISimpleIoc : GalaSoft.MvvmLight.Ioc.ISimpleIoc
    {
    }

    public class SimpleIoc : GalaSoft.MvvmLight.Ioc.SimpleIoc, ISimpleIoc
    {
        public new static SimpleIoc Default { get; } = new SimpleIoc();
    }
}
