/*
 * Numbers the application's commands so that the bits under MenuMask give a command's menu group
 * and the low byte gives its place in that group. Each group value doubles as that group's menu
 * entry, and commands start at 0x01 within it.
 */
using System;

namespace Fennoro.Mvp.Command
{
    /// <summary>
    /// Enumeration of all commands supported by the application.</summary>
    [Flags]
    public enum CommandName
    {
        None = 0,
        /// <summary>
        /// ANDing a command with this mask yields its group; for example, GraphAdd 0x303 &amp;
        /// 0xf00 gives 0x300, which is GraphMenu.
        /// </summary>
        MenuMask = 0xf00,

        FileMenu = 0x0100,
        FileNew = FileMenu | 0x01,
        FileOpen = FileMenu | 0x02,
        FileImportCpt = FileMenu | 0x03,
        FileSave = FileMenu | 0x04,
        FileExportGraph = FileMenu | 0x05,
        FileExportLogData = FileMenu | 0x06,
        FileProperties = FileMenu | 0x07,
        FilePrint = FileMenu | 0x08,
        FilePrintPreview = FileMenu | 0x09,
        FileBatchPrint = FileMenu | 0x0a,
        FilePageSetup = FileMenu | 0x0b,
        FileExit = FileMenu | 0x0c,

        ViewMenu = 0x0200,
        ViewSelect = ViewMenu | 0x01,
        ViewUnits = ViewMenu | 0x02,

        GraphMenu = 0x0300,
        GraphAutoscale = GraphMenu | 0x01,
        GraphOrientation = GraphMenu | 0x02,
        GraphAdd = GraphMenu | 0x03,
        GraphSetDefaultLayout = GraphMenu | 0x04,
        GraphResetSize = GraphMenu | 0x05,
        GraphProperties = GraphMenu | 0x06,
        GraphResetDefaultLayout = GraphMenu | 0x07,
        GraphDefaultLayouts = GraphMenu | 0x08,

        /// <summary>
        /// Groups from here on drop the leading zero digit but follow the same 0x?00 layout.
        /// </summary>
        ToolsMenu = 0x400,
        ToolsSwl = ToolsMenu | 0x01,
        ToolsMipResponse = ToolsMenu | 0x02,
        ToolsMipDetectors = ToolsMenu | 0x03,
        ToolsCptParam = ToolsMenu | 0x04,
        ToolsCptMinLayerThickness = ToolsMenu | 0x05,
        ToolsMergeLogs = ToolsMenu | 0x06,
        ToolsLogZip = ToolsMenu | 0x07,
        ToolsCustomData = ToolsMenu | 0x08,
        ToolsRenameCommand = ToolsMenu | 0x09,
        ToolsVeris = ToolsMenu | 0x0a,

        HelpMenu = 0x500,
        HelpAbout = HelpMenu | 0x01,
        HelpReferences = HelpMenu | 0x02,
        HelpUserGuide = HelpMenu | 0x03,

        /// <summary>
        /// This group fills the next slot of the mask after HelpMenu; GraphMode 0x601 equals
        /// ToolBarOnly | 0x01, so masking it gives ToolBarOnly.
        /// </summary>
        ToolBarOnly = 0x600,
        GraphMode = 0x601,
    }
}
