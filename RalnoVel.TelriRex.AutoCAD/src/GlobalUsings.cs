// Exception is System.Exception also in the files that import Autodesk.AutoCAD.Runtime (which has an
// Exception of its own), and DocumentCollection is AutoCAD's also in the files that import
// RalnoVel.TelriRex.Business (which has a DocumentCollection of its own).
global using Exception = System.Exception;
global using DocumentCollection = Autodesk.AutoCAD.ApplicationServices.DocumentCollection;
