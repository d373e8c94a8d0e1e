/*
 * Gives each DocumentTitleParseType a localized display name and builds a display list of all the
 * values. GetList passes GetFriendlyName to DisplayValueItems.GetList, so each entry's text comes
 * from the switch below.
 */
using System;
using Dravidor.Business;

namespace RalnoVel.TelriRex.DocumentManagement
{
    public static class DocumentTitleParseTypeExtensions
    {
        public static DisplayValueItems GetList(this DocumentTitleParseType value)
        {
            return DisplayValueItems.GetList<DocumentTitleParseType>(GetFriendlyName);
        }

        public static string GetFriendlyName(this DocumentTitleParseType value)
        {
            switch (value)
            {
                case DocumentTitleParseType.DontParse:
                    return Business.StringsCtb.DontParse;
                case DocumentTitleParseType.BeforeNumber:
                    return Business.StringsCtb.BeforeNumber;
                case DocumentTitleParseType.AfterNumber:
                    return Business.StringsCtb.AfterNumber;
                case DocumentTitleParseType.BetweenNumberAndRevision:
                    return Business.StringsCtb.BetweenNumberAndRevision;
                case DocumentTitleParseType.AfterRevision:
                    return Business.StringsCtb.AfterRevision;
                // Any value without a case above, such as one cast from an unknown number, gets an
                // empty name.
                default:
                    return String.Empty;
            }
        }
    }
}
