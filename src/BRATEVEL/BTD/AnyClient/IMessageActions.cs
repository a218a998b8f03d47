/*
 * Declares one callback per kind of decoded server message, each taking the values already parsed
 * from it: times, alarm states, flash lists, NV-RAM variables, reject reasons or terminal text.
 * GoodMessageReceived alone returns nothing, and every other member returns a bool whose use rests
 * with the caller.
 */
using System;
using BRATEVEL.BTD.Common;

namespace BRATEVEL.BTD.AnyClient
{
    /// <summary>
    /// What MessageHandling calls back for each decoded server message.
    /// </summary>
    public interface IMessageActions
    {
        void GoodMessageReceived();
        bool ActionREAD(string messageParams);
        bool ActionREADEND();
        bool ActionBTDDISCONNECTED();
        bool ActionLOCATION();
        bool ActionPASSWORDACCEPT();
        bool ActionPASSWORDREJECT();
        bool ActionRTC(DateTime msgTime);
        bool ActionHEARTBEAT();
        bool ActionADMINACCEPT();
        bool ActionADMINREJECT(string adminRejectReason);
        bool ActionCONNECTACCEPT();
        bool ActionCONNECTREJECT(string connectRejectReason);
        bool ActionDISCONNECT();
        /// <summary>
        /// clientCommandName is the name carried back in the ack, which the client compares with
        /// the name it last sent through BTDRawCommands.
        /// </summary>
        bool ActionBTDCommandACK(string clientCommandName, string commandResult, string extraInfo);
        bool ActionOFFSET(int currentValue);
        bool ActionOFFSETSET();
        bool ActionMODULEINFO(int infoModuleID);
        bool ActionSEARCHING();
        bool ActionEEPROM(int varNo, int varType, string varValue);
        bool ActionDFEEPROM(int varNo, int varType, string varValue);
        bool ActionBTDCONFIG(bool btdConnected);
        bool ActionSTATUS(DateTime msgTime);
        bool ActionNFDATA(DateTime msgTime, Int32 cautionState, Int32 warningState, Int32 alertState);
        /// <summary>
        /// warningFlags holds FlashTypeMasks bits, and each flash carries its distance in
        /// decametres, with 999 as the direction when there is none.
        /// </summary>
        bool ActionFDATA(DateTime msgTime, Int32 warningFlags, FlashInfoStruct[] flashes, Int32 cautionState, Int32 warningState, Int32 alertState);
        bool ActionWARNING(Int32 cautionState, Int32 warningState, Int32 alertState);
        bool ActionSite(int sitePrimaryOffset, int siteSecondaryOffset, int siteTertiaryOffset);
        bool ActionTerminal300(string terminalMessage, TerminalLog.LogCategories categoryFlags);
    }
}
