using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;


namespace Runtime.Model.Converters
{
    /// <summary>
    /// Deserialize the TicketFormList and inject ticket_field in ticket_forms
    /// </summary>
    public class TicketFormListConverter : JsonConverter
    {
        #region Properties
        /// <summary>
        /// Marks that the next ReadJson call comes from this converter's own nested
        /// DeserializeObject, so that call must not be handled again here.
        /// </summary>
        bool m_isPerformingInternalParse = false;
        #endregion

        #region Methods
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteRawValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            // Nested call: clear the flag and fill a new list from the token with the plain
            // property binding, which does not come back to this converter.
            if (m_isPerformingInternalParse)
            {
                m_isPerformingInternalParse = false;
                TicketFormList plainFormList = new TicketFormList();
                serializer.Populate(token.CreateReader(), plainFormList);
                return plainFormList;
            }


            try
            {
                // Set before the nested parse so CanConvert returns true only while it runs.
                m_isPerformingInternalParse = true;
                TicketFormList myFormList;
                myFormList = JsonConvert.DeserializeObject<TicketFormList>(token.ToString());
                // Linking is skipped entirely when either the forms or the fields are missing;
                // forms are still returned unlinked.
                if (myFormList.ticketForms != null && myFormList.ticketFields != null)
                    foreach (TicketForm ticketForm in myFormList.ticketForms)
                    {
                        if (ticketForm == null || ticketForm.endUserConditions == null)
                            continue;
                        foreach (global::Model.EndUserConditions endUserCondition in ticketForm.endUserConditions)
                        {
                            // Fields are keyed by the id as a string, so the condition's numeric
                            // id is converted before lookup. The condition takes the variants of
                            // the field's option with its value; with no such field or option it
                            // keeps its own.
                            if (myFormList.ticketFields.ContainsKey(endUserCondition.id.ToString()))
                            {
                                CustomFieldOptions option = myFormList.ticketFields[endUserCondition.id.ToString()].customFieldOptions?.FirstOrDefault(o => o.value == endUserCondition.value);
                                if (option != null)
                                    endUserCondition.variants = option.variants;
                            }
                        }
                    }
                return myFormList;
            }
            finally
            {
                // Reset even if the nested parse throws, so a failed read does not leave later
                // reads in the nested mode.
                m_isPerformingInternalParse = false;
            }
        }

        /// <summary>
        /// Returns the flag rather than checking objectType.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return m_isPerformingInternalParse;
        }

        #endregion
    }
}
