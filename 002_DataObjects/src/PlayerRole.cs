/*
 * Player roles numbered from 0, with UNIVERSAL as the default.
 */
using System.Runtime.Serialization;

namespace DataObjects
{
    public enum PlayerRole
    {
        UNIVERSAL,
        LIBERO,
        OUTSIDEHITTER,
        OPPOSITE,
        MIDDLEBLOCKER,
        SETTER,
        DS,
        /// <summary>
        /// Serializers that honor EnumMember, such as DataContractSerializer, write DSL as DS-L.
        /// </summary>
        [EnumMember(Value = "DS-L")]
        DSL,
        MH,
        RS,
    }
}
