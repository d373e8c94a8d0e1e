/*
 * Contracts for a disposable progress meter, with start, advance, percentage and stop, and for a
 * factory that creates such meters.
 */
using System;

namespace Dravidor.Business
{
    public interface IProgressBar : IDisposable
    {
        void Start(string message, int minPos, int maxPos);
        void Start();
        void Restart();
        void MeterProgress(int pos);
        void MeterProgress();
        int Percentage { get; }
        void Stop();
    }

    public interface IProgressBarProvider
    {
        IProgressBar NewProgressBar();
    }
}
