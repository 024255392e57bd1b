/*
 * Groups a drop's config id, id and count with an untyped data object.
 */
using UnityEngine;
namespace MELVERIX {
    public struct QDropParam
    {
        public int ConfigId;
        public int Id;
        public int Count;
        public System.Object Dto;
    }
}
