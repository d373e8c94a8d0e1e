/*
 * Maps each 16-pixel common icon value to a localized display name drawn from the resource string
 * classes StringsBiz and StringsCtb, and from StringsScb in the cooperative namespace. It is a
 * single switch with one return per icon. Any value without its own case gets the same bracketed
 * "none" text as CommonIcon16.None. Callers can therefore always show some label, even for an
 * undefined numeric value cast to the enum.
 */
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{
  public static class CommonIcon16Extensions 
  {
    /// <summary>
    /// Returns a localized string and never null, as long as the resource lookups return text.
    /// Adding a new icon to the enum without adding a case here makes it show the "none" label
    /// rather than failing.
    /// </summary>
    public static string GetFriendlyName(this CommonIcon16 value)
    {
      // Each case returns directly, so no break statements are needed.
      switch (value)
      {
        // The Archive icon is labelled with the past-tense Archived string, not with a noun like
        // the others.
        case CommonIcon16.Archive:
          return StringsBiz.Archived;
        case CommonIcon16.ArrowDown:
          return StringsCtb.ArrowDown;
        case CommonIcon16.ArrowLeft:
          return StringsCtb.ArrowLeft;
        case CommonIcon16.ArrowRight:
          return StringsCtb.ArrowRight;
        case CommonIcon16.ArrowUp:
          return StringsCtb.ArrowUp;
        case CommonIcon16.Audit:
          return StringsCtb.Audit;
        case CommonIcon16.Bolt:
          return StringsCtb.Bolt;
        case CommonIcon16.Calendar:
          return StringsCtb.Calendar;
        case CommonIcon16.Chart:
          return StringsCtb.Chart;
        case CommonIcon16.Clock:
          return StringsCtb.Clock;
        case CommonIcon16.Cog:
          return StringsCtb.Cog;
        case CommonIcon16.Company:
          return StringsBiz.Company;
        case CommonIcon16.Consultation:
          return StringsCtb.Consultation;
        case CommonIcon16.Contact:
          return StringsBiz.Contact;
        case CommonIcon16.Database:
          return StringsCtb.Database;
        case CommonIcon16.Document:
          return StringsBiz.Document;
        case CommonIcon16.Dollar:
          return StringsCtb.Dollar;
        // The type is written with its full namespace because this file has no using directive for
        // Dravidor.Cooperative.Business.
        case CommonIcon16.Drawing:
          return Dravidor.Cooperative.Business.StringsScb.Drawing;
        case CommonIcon16.Factory:
          return StringsCtb.Factory;
        case CommonIcon16.Folder:
          return StringsBiz.Folder;
        // Like Drawing and Job, this label comes from the cooperative StringsScb resources instead
        // of StringsBiz or StringsCtb.
        case CommonIcon16.GenericObject:
          return Dravidor.Cooperative.Business.StringsScb.GenericObject;
        case CommonIcon16.Hub:
          return StringsBiz.Hub;
        case CommonIcon16.Id:
          return StringsCtb.Id;
        case CommonIcon16.InIssue:
          return StringsCtb.InIssue;
        case CommonIcon16.Invoice:
          return StringsCtb.Invoice;
        case CommonIcon16.Jigsaw:
          return StringsCtb.Jigsaw;
        case CommonIcon16.Job:
          return Dravidor.Cooperative.Business.StringsScb.Job;
        case CommonIcon16.Key:
          return StringsCtb.Key;
        case CommonIcon16.Legal:
          return StringsCtb.Legal;
        case CommonIcon16.Linked:
          return StringsCtb.Linked;
        case CommonIcon16.List:
          return StringsCtb.List;
        case CommonIcon16.Location:
          return StringsCtb.Location;
        case CommonIcon16.Minus:
          return StringsCtb.Minus;
        case CommonIcon16.Model:
          return StringsCtb.Model;
        case CommonIcon16.Music:
          return StringsBiz.Music;
        case CommonIcon16.Newsletter:
          return StringsCtb.Newsletter;
        case CommonIcon16.Number:
          return StringsBiz.Number;
        case CommonIcon16.OutIssue:
          return StringsCtb.OutIssue;
        case CommonIcon16.Padlock:
          return StringsCtb.Padlock;
        case CommonIcon16.Paperclip:
          return StringsCtb.Paperclip;
        case CommonIcon16.Picture:
          return StringsBiz.Picture;
        case CommonIcon16.Plus:
          return StringsCtb.Plus;
        case CommonIcon16.Preview:
          return StringsCtb.Preview;
        case CommonIcon16.Project:
          return StringsBiz.Project;
        case CommonIcon16.Question:
          return StringsCtb.Question;
        case CommonIcon16.Report:
          return StringsBiz.Report;
        case CommonIcon16.Reset:
          return StringsBiz.Reset;
        case CommonIcon16.Schedule:
          return StringsCtb.Schedule;
        case CommonIcon16.Search:
          return StringsCtb.Search;
        case CommonIcon16.Star:
          return StringsCtb.Star;
        case CommonIcon16.Success:
          return StringsBiz.Success;
        case CommonIcon16.Support:
          return StringsCtb.Support;
        case CommonIcon16.SupportTicket:
          return StringsCtb.SupportTicket;
        case CommonIcon16.Unlinked:
          return StringsCtb.Unlinked;
        case CommonIcon16.Video:
          return StringsBiz.Video;
        case CommonIcon16.View:
          return StringsCtb.View;
        case CommonIcon16.Zip:
          return StringsCtb.Zip;
        // None shares the default branch. For example, (CommonIcon16)9999 and CommonIcon16.None
        // both return StringsBiz.NoneBrackets.
        case CommonIcon16.None:
        default:
          return StringsBiz.NoneBrackets;
      }
    }
  }
}
