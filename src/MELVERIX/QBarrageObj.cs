/*
 * Data holder pairing a Unity Transform with an integer line, with no behaviour.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QBarrageObj
    {
        public Transform trans;
        public int line;
    }
}
