using System;
using System.Xml;
using ZallanexElectric.Cet.FrameDtm;
using SE.FXM.Exceptions;

namespace SE.Cet.InterfacesHandler
{
    /// <summary>
    /// Turns an XML event string into visibility settings for three UI areas, and answers property
    /// queries by building XML text from constants and the service's dirty flag.
    /// </summary>
    public class CetDtmActiveXHandler
    {
        /// <summary>
        /// Returned unchanged for the "PropertyList" query; it lists the two property ids that
        /// GetProperty answers.
        /// </summary>
        private const string PropertyListXml = "<?xml version='1.0' encoding='UTF-8' ?><PropertyList xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:noNamespaceSchemaLocation='PropertyListSchema.xsd'><Property name='PropertyList'/><Property name='Dirty' /></PropertyList>";
        /// <summary>
        /// The {0} placeholder gets "true" or "false", so a dirty service yields value='true'.
        /// </summary>
        private const string DirtyPropertyXml = "<?xml version='1.0' encoding='UTF-8' ?><Dirty xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:noNamespaceSchemaLocation='DirtySchema.xsd' value='{0}' />";
        private readonly IUiServiceForCetInterfaces _uiServiceForCetInterfaces;

        public CetDtmActiveXHandler(IUiServiceForCetInterfaces uiServiceForCetInterfaces)
        {
            _uiServiceForCetInterfaces = uiServiceForCetInterfaces;
        }
        /// <summary>
        /// Parameters sourceId and eventId are not read. Setters run in order, so when a later
        /// element is missing, the earlier areas are already updated before the error code returns.
        /// </summary>
        public int Event(string sourceId, string eventId, string value)
        {
            try
            {
                var doc = new XmlDocument();
                // Malformed XML throws here, and the catch below turns that into UNEXPECTEDERROR.
                doc.LoadXml(value);
                var rootNode = doc.DocumentElement;
                var identification = rootNode.SelectSingleNode("/ShowArea/Identification");
                // A missing element or attribute throws on null access. The match is
                // case-sensitive: "True" hides the area.
                var isVisible = identification.Attributes["value"].InnerText == "true";
                _uiServiceForCetInterfaces.SetIdentificationVisibleState(isVisible);

                var action = rootNode.SelectSingleNode("/ShowArea/Action");
                isVisible = action.Attributes["value"].InnerText == "true";
                _uiServiceForCetInterfaces.SetActionAreaVisibleState(isVisible);

                var status = rootNode.SelectSingleNode("/ShowArea/Status");
                isVisible = status.Attributes["value"].InnerText == "true";
                _uiServiceForCetInterfaces.SetStatusBarVisibleState(isVisible);
            }
            catch (Exception exp)
            {
                FxmExceptionHandler.LogException(new FxmException("Xml parse error", exp));
                return (int)CetResult.UNEXPECTEDERROR;
            }
            return (int)CetResult.OK;
        }

        public int GetProperty(string propId, out string value)
        {
            // Property ids are matched exactly and case-sensitively.
            if (propId == "PropertyList")
            {
                value = PropertyListXml;
                return (int)CetResult.OK;
            }

            if (propId == "Dirty")
            {
                var dirtyVal = _uiServiceForCetInterfaces.IsDirty() ? "true" : "false";
                value = string.Format(DirtyPropertyXml, dirtyVal);
                return (int)CetResult.OK;
            }
            // An unknown id gets an empty value and ILLEGAL.
            value = "";
            return (int)CetResult.ILLEGAL;
        }

        /// <summary>
        /// Subscribe stores nothing and always reports OK.
        /// </summary>
        public int Subscribe(string targetId, string propId, ICetEventable target)
        {
            return (int)CetResult.OK;
        }

        public int Unsubscribe(string targetId, string propId)
        {
            return (int)CetResult.OK;
        }
    }
}
