// The project's files that have no using lines of their own (Trig.cs, MessageTools.cs,
// PolylineConverter.cs) rely on these; Exception is System.Exception also in the files that import
// Autodesk.AutoCAD.Runtime (which has an Exception of its own).
global using System;
global using System.Collections.Generic;
global using System.Reflection;
global using Autodesk.AutoCAD.DatabaseServices;
global using Autodesk.AutoCAD.Geometry;
global using Dravidor.Business;
global using Dravidor.Geometry;
global using Dravidor.Windows;
global using Exception = System.Exception;
