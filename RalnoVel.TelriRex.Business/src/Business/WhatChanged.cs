/*
 * Change flags that combine; for example, Insertion | Mirrored is 0x05.
 */
using System;

namespace RalnoVel.TelriRex.Business
{
    [Flags]
    public enum WhatChanged
    {
        None = 0x00,
        Insertion = 0x01,
        Direction = 0x02,
        Mirrored = 0x04,
        Shape = 0x08,
    }
}
