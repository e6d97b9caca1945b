/*
 * Child view models expose ribbon content, a show flag, and an event carrying the new show value
 * as a bool.
 */
using System;
using System.Windows.Controls;

namespace AppService.VVM.Interface
{
    /// <summary>
    /// 在子视图模型中实现显示主界面的Ribbon帮助内容
    /// </summary>
    public interface IRibbonContent
    {
        ContentControl RibbonContentProperty { get; set; }

        bool ShowRibbonContent { get; set; }

        event EventHandler<bool> ShowRibbonContentChangedEvent;
    }
}
