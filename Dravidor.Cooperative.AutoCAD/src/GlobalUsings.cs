// Exception is System.Exception also in the files that import Autodesk.AutoCAD.Runtime (which has an
// Exception of its own).
global using Exception = System.Exception;
