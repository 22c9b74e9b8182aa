/*
 * Singleton relay that passes a chart index and a status string to every handler added through
 * AddListener.
 */
using System;

namespace GarveZa.lib
{
    public delegate void ShowStatusInfo(int m_chart, String str);

    /* ========================================================= */
    /* ========================================================= */
    /* ==      Singleton theStatusBar Class                  === */
    /* ========================================================= */
    /* ========================================================= */

    public class theStatusBar
    {
        // Make it a singleton
        public static readonly theStatusBar self = new theStatusBar();

        /// <summary>
        /// The event is public, so handlers can also be attached directly on self.
        /// </summary>
        public event ShowStatusInfo draw_status;

        // Private constructor to stop other instances from being created
        private theStatusBar() { }

        public static theStatusBar Instance { get { return self; } }
        public static void AddListener(ShowStatusInfo env) { self.draw_status += env; }
        /// <summary>
        /// Raised without a null check, so calling add_status before any listener is attached
        /// throws NullReferenceException.
        /// </summary>
        public static void add_status(int m_chart, String str) { self.draw_status(m_chart,str); }
    }
}
