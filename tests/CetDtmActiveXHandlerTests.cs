/*
 * Checks CetDtmActiveXHandler against a fake UI that records each visibility call as text in call
 * order, so tests can assert which areas were set, in what order and to what value. xUnit builds a
 * new class instance for each test, so every test starts with an empty call list, a clean Dirty
 * flag and a fresh handler.
 */
using System.Collections.Generic;
using Xunit;
using ZallanexElectric.Cet.FrameDtm;

namespace SE.Cet.InterfacesHandler.Tests
{
    public class CetDtmActiveXHandlerTests
    {
        private class RecordingUi : IUiServiceForCetInterfaces
        {
            /// <summary>
            /// Entries read like "Action False", because bool.ToString capitalizes the value.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public bool Dirty;

            public void SetActionAreaVisibleState(bool isVisible) { Calls.Add("Action " + isVisible); }
            public void SetIdentificationVisibleState(bool isVisible) { Calls.Add("Identification " + isVisible); }
            public void SetStatusBarVisibleState(bool isVisible) { Calls.Add("Status " + isVisible); }

            public bool IsDirty() { return Dirty; }
        }

        private readonly RecordingUi _ui = new RecordingUi();
        private readonly CetDtmActiveXHandler _handler;

        public CetDtmActiveXHandlerTests()
        {
            _handler = new CetDtmActiveXHandler(_ui);
        }

        [Fact]
        public void EventAppliesAreasInOrderAndOnlyLowercaseTrueShows()
        {
            var result = _handler.Event("src", "ev", "<ShowArea><Identification value='true'/><Action value='false'/><Status value='true'/></ShowArea>");

            Assert.Equal((int)CetResult.OK, result);
            Assert.Equal(new[] { "Identification True", "Action False", "Status True" }, _ui.Calls);

            // Capital "True" must not count as shown, so the first new entry, at index 3 after the
            // three earlier ones, reads Identification False.
            _handler.Event("src", "ev", "<ShowArea><Identification value='True'/><Action value='true'/><Status value='true'/></ShowArea>");
            Assert.Equal("Identification False", _ui.Calls[3]);
        }

        [Fact]
        public void EventErrorsAnswerUnexpectedErrorKeepingAreasAlreadyApplied()
        {
            // Status has no value attribute, so the handler is expected to answer UNEXPECTEDERROR
            // while leaving the two areas before it applied, with no rollback.
            var result = _handler.Event("src", "ev", "<ShowArea><Identification value='true'/><Action value='false'/><Status/></ShowArea>");

            Assert.Equal((int)CetResult.UNEXPECTEDERROR, result);
            Assert.Equal(new[] { "Identification True", "Action False" }, _ui.Calls);

            _ui.Calls.Clear();
            Assert.Equal((int)CetResult.UNEXPECTEDERROR, _handler.Event("src", "ev", "not xml"));
            Assert.Empty(_ui.Calls);
        }

        [Fact]
        public void GetPropertyAnswersListAndDirtyAndRefusesOthers()
        {
            Assert.Equal((int)CetResult.OK, _handler.GetProperty("PropertyList", out var list));
            Assert.Contains("<Property name='Dirty' />", list);

            // Dirty is read from the UI on each call, as the change from false to true between the
            // two calls shows.
            Assert.Equal((int)CetResult.OK, _handler.GetProperty("Dirty", out var clean));
            Assert.Contains("value='false'", clean);
            _ui.Dirty = true;
            Assert.Equal((int)CetResult.OK, _handler.GetProperty("Dirty", out var dirty));
            Assert.Contains("value='true'", dirty);

            // A name outside PropertyList is refused, and the out value is still set, to an empty
            // string.
            Assert.Equal((int)CetResult.ILLEGAL, _handler.GetProperty("Other", out var other));
            Assert.Equal("", other);
        }

        [Fact]
        public void SubscribeAndUnsubscribeAnswerOk()
        {
            // A null target is accepted here.
            Assert.Equal((int)CetResult.OK, _handler.Subscribe("target", "Dirty", null));
            Assert.Equal((int)CetResult.OK, _handler.Unsubscribe("target", "Dirty"));
        }
    }
}
