/*
 * Base form that runs a delegate on the form's own UI thread. From another thread it goes through
 * a blocking Invoke; on the UI thread it calls the delegate directly.
 */
using System;
using System.Windows.Forms;

namespace MitaVik.WinFormUI
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// 在窗体的线程上执行代码（从其他线程调用时用Invoke）
        /// </summary>
        protected void UIThread(MethodInvoker code)
        {
            if (InvokeRequired)
            {
                Invoke(code);
            }
            else
            {
                code();
            }
        }
    }
}
