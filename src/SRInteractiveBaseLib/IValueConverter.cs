using System;

namespace SRInteractiveBaseLib
{
    public interface IValueConverter
    {
        /// <summary>
        /// 数据转换器
        /// </summary>
        /// <param name="source">原始数据</param>
        /// <param name="parameter">处理参数</param>
        /// <returns>转换后的数据</returns>
        object Convert(object source, object parameter);

        /// <summary>
        /// The inverse of Convert, turning target data back into source form.
        /// </summary>
        object ConvertBack(object target, object parameter);
    }
}
