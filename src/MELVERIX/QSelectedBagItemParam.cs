/*
 * Holds the selected bag item's index, ids, count, price, sell type and config object. Clear sets
 * index to -1, while the empty constructor leaves it at 0.
 */
using ProtoBuf;
using UnityEngine;


namespace MELVERIX
{
	public class QSelectedBagItemParam
	{
		public int index;
		public int id;
        public int cfg_id;
        public int count;
        public int price;
        public int sell_type;
        public object cfg;

        public QSelectedBagItemParam ()
		{
		}

        public void Clear()
        {
            index = -1;
            id = 0;
            cfg_id = 0;
            count = 0;
            price = 0;
            sell_type = 0;
            cfg = null;
        }

	}
}
