// Замена ReactiveUI.Fody.Helpers (пакет не раздаётся); сеттер меняет ткач из stubs/ReactiveUI.Fody.
using System;

namespace ReactiveUI.Fody.Helpers
{
    /// <summary>
    /// Свойство ReactiveObject, которое уведомляет об изменении
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ReactiveAttribute : Attribute
    {
    }
}
