/*
 * Makes sure an operator is logged in, returning true at once if already authenticated. Otherwise
 * it clears the principal, connects to the database and reports the result, showing any exception
 * and returning false.
 */
using System;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;
using Dravidor.Windows;

namespace RalnoVel.TelriRex.WindowsUI
{
  public static class OperatorHelper
  {
    public static bool LogIn(bool autoLogIn = false)
    {
      try
      {
        if (OperatorPrincipal.IsAuthenticated) return true;

        OperatorPrincipal.LogOut();
        CtUIHelper.ConnectToDatabase(autoLogIn);
        return OperatorPrincipal.IsAuthenticated;
      }
      catch (Exception ex)
      {
        FormMessage.ShowError(ex);
      }

      return false;
    }
  }
}
