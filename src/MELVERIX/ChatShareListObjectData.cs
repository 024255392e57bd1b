/*
 * Wraps one shareable DTO (trade item, pet, pet spirit or signet) with a type tag that the chosen
 * constructor sets, plus a display name that callers fill in later.
 */
using ProtoBuf;

namespace MELVERIX
{
    public class ChatShareListObjectData
    {
        public ChatShareListObjectData(TradeItemDto dto)
        {
            dtoParam = dto;
            dataType = ChatShareListObjectDataType.Market;
        }

        public ChatShareListObjectData(PetDto dto)
        {
            dtoParam = dto;
            dataType = ChatShareListObjectDataType.Pet;
        }

        public ChatShareListObjectData(PetSpiritDto dto)
        {
            dtoParam = dto;
            dataType = ChatShareListObjectDataType.PetSpirit;
        }

        public ChatShareListObjectData(SignetDto dto)
        {
            dtoParam = dto;
            dataType = ChatShareListObjectDataType.Signet;
        }

        public ChatShareListObjectDataType dataType;
        /// <summary>
        /// Typed as object, so dataType is the only record of which DTO this holds.
        /// </summary>
        public object dtoParam;
        public string fastName = string.Empty;
    }
}
