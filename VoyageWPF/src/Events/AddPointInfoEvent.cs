#region using

using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

#endregion

namespace VoyageWPF.Events {
    /// <summary>
    ///     读取完文本文件之后信息之后，发起该事件，一个event对应了一个文本文件
    /// </summary>
    internal class AddPointInfoEvent : CompositePresentationEvent < IEnumerable < PointInfoModel>> {}
}
