using System;

namespace AppService.Component
{
    /// <summary>
    /// Logging contract that separates plain messages, formatted warnings and errors.
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// 消息
        /// </summary>
        /// <param name="info"></param>
        void Info(string info);

        /// <summary>
        /// The args are formatted into the format string.
        /// </summary>
        void Warn(string format, params object[] args);
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="msg"></param>
        void Error(string msg);

        void Error(Exception exception);

        void Error(string msg, Exception exception);
    }
}
