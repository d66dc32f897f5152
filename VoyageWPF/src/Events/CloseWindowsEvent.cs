using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Событие закрывающее(Трансфер введенных данных в таблицу) все окна добавления и редактирования
    /// </summary>
    public class CloseWindowsEvent : CompositePresentationEvent<string>
    {
    }
}
