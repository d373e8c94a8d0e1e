/*
 * Contract for reporting an exception, with an optional message that defaults to null.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Dravidor.Windows;
using System;

namespace Dravidor.AutoCAD
{
    public interface IMessageTools
    {
        void ShowException(Exception ex, string message = null);
    }
}
