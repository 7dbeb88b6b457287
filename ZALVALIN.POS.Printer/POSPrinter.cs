/*
 * Sends formatted receipts to a network printer over raw TCP, opening one connection per Print
 * call. Print parses the address and calls Connect. It then turns each PrinterContent's command
 * type into a control string through GetCommandContent, writes the command, text and line-feed
 * bytes to the socket, and calls DisConnect. Connect, Print and DisConnect share the clientSocket
 * field, so DisConnect acts on whichever socket the last Connect created.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ZALVALIN.POS.Printer;

public abstract class POSPrinter
{
    /// <summary>
    /// Used both as the optional parameter's default and when a caller passes null explicitly.
    /// </summary>
    private const int defaultPort = 9100;

    /// <summary>
    /// Written by Connect and DisConnect; true means no usable connection, and Connect returns it
    /// directly.
    /// </summary>
    private bool isOffilne = false;

    private IPEndPoint printerIPAddress;

    private Socket clientSocket;

    /// <summary>
    /// Returns true when the printer could not be reached and false when connected; Print relies on
    /// this inverted sense.
    /// </summary>
    public bool Connect(IPAddress ip, int? port = defaultPort)
    {
        isOffilne = false;
        try
        {
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            clientSocket.NoDelay = true;

            printerIPAddress = new IPEndPoint(ip, port == null ? defaultPort : (int)port);
            var result = clientSocket.BeginConnect(printerIPAddress, null, null);
            // Waits at most 2000 ms for the handshake; on timeout the pending socket is closed and
            // the printer is counted offline.
            var success = result.AsyncWaitHandle.WaitOne(2000, true);
            if (success)
            {
                clientSocket.EndConnect(result);
            }
            else
            {
                clientSocket.Close();
                isOffilne = true;
            }
        }
        catch
        {
            // Any exception during setup or EndConnect, such as a refused connection, also reports
            // offline.
            isOffilne = true;
        }

        return isOffilne;
    }

    public bool DisConnect()
    {
        bool result = true;
        try
        {
            // If Connect never ran, clientSocket is null and this throws, so the method returns
            // false.
            clientSocket.Close();
            clientSocket.Dispose();
            isOffilne = true;
        }
        catch
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Maps a content item's command type to its control string. Normal adds nothing, CenterBold
    /// joins two commands, and any value not listed falls back to cancelling double height and
    /// width.
    /// </summary>
    private string GetCommandContent(PrintCommandType commandType)
    {
        switch (commandType)
        {
            case PrintCommandType.Center:
                return PrinterCommand.JustificationCenter;

            case PrintCommandType.Left:
                return PrinterCommand.JustificationLeft;

            case PrintCommandType.Right:
                return PrinterCommand.JustificationRight;

            case PrintCommandType.DoubleHeight:
                return PrinterCommand.DoubleHeight;

            case PrintCommandType.DoubleWidth:
                return PrinterCommand.DoubleWidth;

            case PrintCommandType.ColorRed:
                return PrinterCommand.SetColorRed;

            case PrintCommandType.ColorBlack:
                return PrinterCommand.SetColorBlack;

            case PrintCommandType.PaperCut:
                return PrinterCommand.PaperCut;

            case PrintCommandType.PaperFeed:
                return PrinterCommand.PaperFeed;

            case PrintCommandType.OpenCashDrawer:
                return PrinterCommand.OpenCashDrawer;

            case PrintCommandType.Underline:
                return PrinterCommand.Underline;

            case PrintCommandType.DisableUnderline:
                return PrinterCommand.DisableUnderline;

            case PrintCommandType.Bold:
                return PrinterCommand.Bold;

            case PrintCommandType.DisableBold:
                return PrinterCommand.DisableBold;

            case PrintCommandType.FontA:
                return PrinterCommand.FontA;

            case PrintCommandType.FontB:
                return PrinterCommand.FontB;

            case PrintCommandType.FontC:
                return PrinterCommand.FontC;

            case PrintCommandType.CenterBold:
                return PrinterCommand.JustificationCenter + PrinterCommand.Bold;

            case PrintCommandType.Normal:
                return string.Empty;

            default:
                return PrinterCommand.CancelDoubleHeightWidth;
        }
    }

    public bool Print(List<PrinterContent> listContent, string ip, List<string>? defaultIP = null)
    {
        bool result = true;
        try
        {
            // A malformed address throws here and lands in the catch, so Print returns false.
            IPAddress internalIP = IPAddress.Parse(ip);
            bool offlineConnectToPrinter = Connect(internalIP);
            if (!offlineConnectToPrinter)
            {
                foreach (var content in listContent)
                {
                    var commandContent = GetCommandContent(content.commandType);

                    // Latin1 turns each char below 256 into exactly one byte, keeping control
                    // characters and values above 127 intact, where ASCII would turn the latter
                    // into '?'.
                    var commandByte = Encoding.Latin1.GetBytes(commandContent);
                    // Text is ASCII-encoded, so accented characters print as '?'. A null content
                    // throws even when isPrint is false, because it is encoded before the check.
                    var contentByte = Encoding.ASCII.GetBytes(content.content);

                    // The command goes out before the text so that its formatting applies to it;
                    // an empty command sends zero bytes.
                    clientSocket.Send(commandByte);

                    if (content.isPrint)
                    {
                        clientSocket.Send(contentByte);
                    }

                    if (content.isLineFeed)
                    {
                        clientSocket.ReceiveTimeout = 2000;
                        clientSocket.Send(Encoding.ASCII.GetBytes(PrinterCommand.NewLine));
                    }
                }

                DisConnect();
            }
            else
            {
                result = false;
            }
        }
        catch
        {
            // Bytes already sent for earlier items are not taken back; the job just stops at the
            // failing item.
            result = false;
            DisConnect();
        }

        return result;
    }
}
