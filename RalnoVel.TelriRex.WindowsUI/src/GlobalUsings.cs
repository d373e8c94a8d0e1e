// Screens of this folder derive from the base forms and controls of Dravidor.Windows.Base
// (FormDockBase, FormBaseDialog, ...) without a using line of their own.
global using Dravidor.Windows.Base;
