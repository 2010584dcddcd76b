/*
 * Timers for BattleScene's frame playback (namespace eProto, which BattleScene imports), and
 * HudTipType: the HUD kind whose entries BattleScene queues instead of showing at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace eProto
{
    public static class TimerHeap
    {
        class Timer { public uint id; public double next; public int interval; public Action fire; }

        static List<Timer> timers = new List<Timer>();
        static uint lastID;

        static double now { get { return Time.realtimeSinceStartup * 1000.0; } }

        /// <summary>Calls handler(arg) after start ms, then every interval ms (0: once). Returns the timer's id.</summary>
        public static uint AddTimer<T>(uint start, int interval, Action<T> handler, T arg)
        {
            Timer t = new Timer { id = ++lastID, next = now + start, interval = interval, fire = () => handler(arg) };
            timers.Add(t);
            return t.id;
        }

        public static void DelTimer(uint id)
        {
            timers.RemoveAll(t => t.id == id);
        }

        /// <summary>Fires every timer that is due, in time order, as often as it fell due since the last Tick.</summary>
        public static void Tick()
        {
            double time = now;
            while (true)
            {
                Timer first = null;
                foreach (Timer t in timers)
                {
                    if (t.next <= time && (first == null || t.next < first.next)) first = t;
                }
                if (first == null) return;
                if (first.interval > 0) first.next += first.interval; else timers.Remove(first);
                first.fire();
            }
        }
    }

    public static class HudTipType
    {
        public const HUDType HurtMsg = HUDType.Hurt;
    }
}
