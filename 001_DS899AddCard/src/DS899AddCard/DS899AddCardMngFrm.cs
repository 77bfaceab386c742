/*
 * Builds a list of card IDs by reading swiped cards from a DS899 lock, importing them from a file
 * or editing by hand, then writes the list to the lock over a serial port. Settings read from the
 * INI file supply the port, and CreateLockCommMng builds the comm object and wires its response
 * events to the handlers in this form. The authorization loop and those handlers share gbOptState
 * and cardIndex: the loop sends a command and then polls while pumping messages, and each handler
 * moves the state on for the loop to read. The port is opened for each operation and closed when
 * its reply or the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using DORDETEC.Common;
using DORDETEC.Comm485.DS899;

namespace DORDETEC.Tools.DS899AddCard
{
    public partial class DS899AddCardMngFrm : XtraForm
    {
        /// <summary>
        /// 卡片操作状态枚举
        /// </summary>
        public enum CardOperateStateEnum
        {
            /// <summary>
            /// Starting state; LockAddCardFunction reads it as the cue to send the clear command
            /// that begins authorization.
            /// </summary>
            None = 0,
            AddCard,          // 开始授权卡片
            AddCardSuccess,   // 授权成功
            AddCardFail,      // 授权失败
            ClearCard,        // 开始清空卡片
            ClearCardSuccess, // 清空卡片成功
            ClearCardFail,    // 清空卡片失败
            /// <summary>
            /// Set by the standalone Clear Lock button, so the clear reply handler reports the
            /// result and closes the port instead of handing the result to the authorization loop.
            /// </summary>
            ClearCardSingle,  // 独立清空卡片
        }

        #region ==========变量定义==========

        /// <summary>
        /// Stays null until settings are read successfully; every lock operation checks it before
        /// touching the port.
        /// </summary>
        private DS899CommManage gbLockCommMng = null;
        /// <summary>
        /// Null when the INI file gives no DS899 settings, which also stops CreateLockCommMng from
        /// building the comm object.
        /// </summary>
        private DS899SettingDataModule gbSettingDM = null;

        /// <summary>
        /// Shared between LockAddCardFunction and the reply handlers: the handlers write outcomes,
        /// and the loop reads them after each one-second wait.
        /// </summary>
        private CardOperateStateEnum gbOptState = CardOperateStateEnum.None;
        /// <summary>
        /// Index into listCard of the card being sent; status messages show it 1-based, so index 0
        /// appears as card number 1.
        /// </summary>
        private int cardIndex = 0;

        #endregion ==========变量定义结束==========

        public DS899AddCardMngFrm()
        {
            InitializeComponent();
        }

        #region ==========窗体、控件事件==========

        /// <summary>
        /// If settings are missing, the form stays open without a comm object, so the read and
        /// clear buttons report that the port is not established and Authorize does nothing.
        /// </summary>
        private void DS899AddCardMngFrm_Load(object sender, EventArgs e)
        {
            SetControlCenter();

            // 读取配置文件配置项
            SettingAccess access = new SettingAccess(AppGlobal.IniFile);
            gbSettingDM = access.GetDS899AddCardSetting();
            if (gbSettingDM == null)
            {
                SJTools.ShowErrorDialog("Configuration data not read, unable to start device!");
                return;
            }

            // 生成DS899通讯对象
            CreateLockCommMng();
        }

        /// <summary>
        /// 将控件居中放在主窗体内
        /// </summary>
        private void SetControlCenter()
        {
            // Integer division centres the group; for example, with a form width of 1043 and a
            // group width of 629 the left edge is (1043 − 629) / 2 = 207.
            grpLockInfo.Left = (this.Width - grpLockInfo.Width) / 2;
            grpLockInfo.Top = (this.Height - grpLockInfo.Height) / 2;
        }

        private void DS899AddCardMngFrm_Resize(object sender, EventArgs e)
        {
            SetControlCenter();
        }

        /// <summary>
        /// 生成DS899通讯对象
        /// </summary>
        private void CreateLockCommMng()
        {
            if (gbSettingDM == null)
                return;

            // The label shows the port only while it is open, so it is cleared whenever a new comm
            // object replaces the old one.
            statusCom.Text = "";

            // 创建对DS899锁操作的串口通讯对象
            if (gbLockCommMng != null)
                gbLockCommMng.CloseCommPort();
            // Line settings are fixed at 9600 baud, 8 data bits, no parity and 1 stop bit; only
            // the port number comes from the settings.
            gbLockCommMng = new DS899CommManage();
            gbLockCommMng.PortNum = gbSettingDM.DeviceComm;
            gbLockCommMng.BaudRate = "9600";
            gbLockCommMng.ByteSize = "8";
            gbLockCommMng.Parity = "N";
            gbLockCommMng.StopBits = "1";
            gbLockCommMng.DebugFlg = true;
            // These subscriptions are the only route by which lock replies reach this form; the
            // handlers may run off the UI thread, hence the Invoke-based helpers below.
            gbLockCommMng.OutputSendDataEvent += GbLockCommMng_OutputSendDataEvent;
            gbLockCommMng.OutputDebugLogEvent += GbLockCommMng_OutputDebugLogEvent;
            gbLockCommMng.LockStateQueryRespondEvent += GbLockCommMng_LockStateQueryRespondEvent;
            gbLockCommMng.CardAddRespondEvent += GbLockCommMng_CardAddRespondEvent;
            gbLockCommMng.CardClearRespondEvent += GbLockCommMng_CardClearRespondEvent;
        }

        private void barBtnSetting_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DS899AddCardSettingFrm frm = new DS899AddCardSettingFrm();
            // 配置未读取到时，以空配置打开设置窗体
            frm.SettingDM = gbSettingDM != null ? gbSettingDM.Clone() : new DS899SettingDataModule();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                //  读取配置文件配置项
                SettingAccess access = new SettingAccess(AppGlobal.IniFile);
                // After OK the settings are read again from the INI file rather than taken from
                // the dialog, so what is used is what SettingAccess reads back.
                gbSettingDM = access.GetDS899AddCardSetting();
                if (gbLockCommMng != null)
                {
                    // An existing comm object keeps its line settings and event subscriptions and
                    // only takes the new port number.
                    gbLockCommMng.PortNum = gbSettingDM.DeviceComm;
                }
                else
                {
                    // 生成DS899通讯对象
                    CreateLockCommMng();
                }
            }
        }

        private void barBtnImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 从文件中导入卡号
            listCard.Items.Clear();
            // The list is cleared first, so an import replaces the current cards; a null or empty
            // result leaves the list empty.
            CardIDFileAccess access = new CardIDFileAccess();
            List<string> cardIDList = access.ReadCardID();
            if (cardIDList != null && cardIDList.Count > 0)
            {
                for (int i = 0; i < cardIDList.Count; i++)
                {
                    listCard.Items.Add(cardIDList[i]);
                }
            }
        }

        private void barBtnExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 保存到文件中
            if (listCard.Items.Count > 0)
            {
                // Item texts are copied in display order; with an empty list nothing is saved and
                // no dialog is shown.
                List<string> cardIDList = new List<string>();
                for (int i = 0; i < listCard.Items.Count; i++)
                {
                    cardIDList.Add(listCard.Items[i].ToString());
                }
                CardIDFileAccess access = new CardIDFileAccess();
                if (access.SaveCardID(cardIDList))
                {
                    SJTools.ShowSucceessDialog("卡号导出成功！");
                }
                else
                {
                    SJTools.ShowErrorDialog("卡号导出失败！");
                }
            }
        }

        private void barBtnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        #endregion ==========窗体、控件事件结束==========

        #region ==========辅助函数==========

        /// <summary>
        /// Checks statusMain for InvokeRequired because a ToolStripStatusLabel is not a Control;
        /// calls from another thread are run on the UI thread through Invoke.
        /// </summary>
        private void SetStatusLabelText(ToolStripStatusLabel ctl, string txt)
        {
            if (ctl != null)
            {
                if (statusMain.InvokeRequired)
                {
                    Invoke(new EventHandler(delegate
                    {
                        ctl.Text = txt;
                    }));
                }
                else
                {
                    ctl.Text = txt;
                }
            }
        }

        /// <summary>
        /// Same marshalling pattern as SetStatusLabelText, keyed on the control's own
        /// InvokeRequired; the helpers below follow it too.
        /// </summary>
        private void SetControlText(Control ctl, string txt)
        {
            if (ctl != null)
            {
                if (ctl.InvokeRequired)
                {
                    Invoke(new EventHandler(delegate
                    {
                        ctl.Text = txt;
                    }));
                }
                else
                {
                    ctl.Text = txt;
                }
            }
        }

        private void SetControlEnabled(Control ctl, bool enabled)
        {
            if (ctl != null)
            {
                if (ctl.InvokeRequired)
                {
                    Invoke(new EventHandler(delegate
                    {
                        ctl.Enabled = enabled;
                    }));
                }
                else
                {
                    ctl.Enabled = enabled;
                }
            }
        }

        private void SetPictureImage(PictureBox ctl, Image img)
        {
            if (ctl != null)
            {
                if (ctl.InvokeRequired)
                {
                    Invoke(new EventHandler(delegate
                    {
                        ctl.Image = img;
                    }));
                }
                else
                {
                    ctl.Image = img;
                }
            }
        }

        private void ListBoxAddItem(ListBoxControl ctl, string txt)
        {
            if (ctl != null)
            {
                if (ctl.InvokeRequired)
                {
                    Invoke(new EventHandler(delegate
                    {
                        ctl.Items.Add(txt);
                    }));
                }
                else
                {
                    ctl.Items.Add(txt);
                }
            }
        }

        /// <summary>
        /// Null clears the result icon, true shows the OK image and false shows the error image.
        /// </summary>
        private void ShowPicture(PictureBox ctl, bool? flg)
        {
            if (ctl == null)
                return;
            Image img = null;
            if (!flg.HasValue)
            {
                img = null;
            }
            else
            {
                if (flg == true)
                {
                    img = DS899AddCardTools.GetImageByName(AppGlobal.IMAGE_NAME_OK);
                }
                else if (flg == false)
                {
                    img = DS899AddCardTools.GetImageByName(AppGlobal.IMAGE_NAME_ERROR);
                }
            }
            SetPictureImage(ctl, img);
        }

        #endregion ==========辅助函数结束==========

        #region ==========DS899通讯数据处理==========

        /// <summary>
        /// Closing the form releases the serial port if a comm object exists.
        /// </summary>
        private void DS899AddCardMngFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 关闭通讯端口
            if (gbLockCommMng != null)
            {
                gbLockCommMng.CloseCommPort();
                statusCom.Text = "";
            }
        }

        /// <summary>
        /// Each outgoing frame is written to the console as hex for tracing.
        /// </summary>
        private void GbLockCommMng_OutputSendDataEvent(byte[] data)
        {
            Console.WriteLine("发送数据：" + ByteTools.ByteArrayToHexString(data, true));
        }

        private void GbLockCommMng_OutputDebugLogEvent(string msg)
        {

        }

        /// <summary>
        /// Handles the reply to the read-state command sent by btnAddCard_Click; the card ID
        /// arrives as bytes and is listed as a hex string.
        /// </summary>
        private void GbLockCommMng_LockStateQueryRespondEvent(object sender, LockStateQueryRespondPackage retPack)
        {
            if (retPack == null)
                return;
            string cardID = ByteTools.ByteArrayToHexString(retPack.CardID, false);
            // An empty ID or eight zeros means no card was presented, so nothing is added.
            if (string.IsNullOrEmpty(cardID) || cardID == "00000000")
            {
                SJTools.ShowErrorDialog("Please swipe your card first!");
            }
            else
            {
                // 检查卡号是否已添加过
                bool isExist = false;
                // Duplicates are found by exact string comparison against every listed item, so
                // the same card read twice is listed once.
                for (int i = 0; i < listCard.Items.Count; i++)
                {
                    if (listCard.Items[i].ToString() == cardID)
                    {
                        SJTools.ShowErrorDialog("The card number already exists!");
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    ListBoxAddItem(listCard, cardID);
                }
            }

            // 关闭串口通讯
            gbLockCommMng.CloseCommPort();
            // The port is closed after each read, so every Add click reopens it.
            statusCom.Text = "";
        }

        private void GbLockCommMng_CardClearRespondEvent(object sender, CardClearRespondPackage retPack)
        {
            if (retPack == null)
                return;
            // In ClearCardSingle this handler ends the operation itself; in ClearCard it only
            // records the outcome for the loop; in any other state the reply is ignored.
            if (gbOptState == CardOperateStateEnum.ClearCardSingle)
            {
                if (retPack.OperateResult == OperateResultEnum.Success)
                {
                    SJTools.ShowSucceessDialog("Clear lock card number successfully!");
                }
                else
                {
                    SJTools.ShowErrorDialog("Failed to empty lock card number!");
                }
                // 清空操作完成后，关闭通讯端口
                gbLockCommMng.CloseCommPort();
                SetStatusLabelText(statusCom, "");
                // Re-enables the button disabled in btnClearLockCard_Click once the reply has
                // arrived.
                SetControlEnabled(btnClearLockCard, true);
            }
            else if (gbOptState == CardOperateStateEnum.ClearCard)
            {
                if (retPack.OperateResult == OperateResultEnum.Success)
                {
                    // 开始授权卡片
                    gbOptState = CardOperateStateEnum.ClearCardSuccess;
                }
                else
                {
                    SJTools.ShowErrorDialog("Failed to empty lock card number!");
                    gbOptState = CardOperateStateEnum.ClearCardFail;
                }
            }
        }

        /// <summary>
        /// Does not check the current state; any add reply sets AddCardSuccess or AddCardFail,
        /// which LockAddCardFunction picks up on its next pass.
        /// </summary>
        private void GbLockCommMng_CardAddRespondEvent(object sender, CardAddRespondPackage retPack)
        {
            if (retPack == null)
                return;
            if (retPack.OperateResult == OperateResultEnum.Success)
            {
                SetStatusLabelText(statusMsg, "Card number " + (cardIndex + 1) + " authorization succeeded!");
                // 改变授权卡片状态
                gbOptState = CardOperateStateEnum.AddCardSuccess;
            }
            else
            {
                SetStatusLabelText(statusMsg, "Card number " + (cardIndex + 1) + " authorization failed!");
                // 授权完成（失败）
                // 改变授权卡片状态
                gbOptState = CardOperateStateEnum.AddCardFail;
            }
        }

        #endregion ==========DS899通讯数据处理结束==========

        #region ==========功能处理==========

        /// <summary>
        /// Opens the port, waits 500 ms, then sends the read-state command; the port stays open
        /// until the reply handler closes it.
        /// </summary>
        private void btnAddCard_Click(object sender, EventArgs e)
        {
            // 读卡
            if (gbLockCommMng == null)
            {
                SJTools.ShowErrorDialog("Lock serial port is not established, unable to read card number!");
                return;
            }

            if (gbLockCommMng.OpenCommPort())
            {
                // 显示状态信息
                statusCom.Text = gbSettingDM.DeviceComm;
                // 等待读卡器初始化完成
                System.Threading.Thread.Sleep(500);
                // 执行读卡命令读卡号
                gbLockCommMng.SendReadLockState();
            }
            else
            {
                SJTools.ShowErrorDialog("Failed to open the lock serial port!");
            }
        }

        private void btnDeleteCard_Click(object sender, EventArgs e)
        {
            // 删除列表中的卡号
            if (listCard.SelectedIndex < 0)
                return;
            // Removes only the selected item; nothing happens when no item is selected.
            listCard.Items.RemoveAt(listCard.SelectedIndex);
        }

        private void btnClearCard_Click(object sender, EventArgs e)
        {
            // 清空所有卡号
            listCard.Items.Clear();
        }

        /// <summary>
        /// Clears the lock's cards without adding any; the button stays disabled until the clear
        /// reply handler runs.
        /// </summary>
        private void btnClearLockCard_Click(object sender, EventArgs e)
        {
            if (gbLockCommMng == null)
            {
                SJTools.ShowErrorDialog("The lock serial port is not established, unable to empty the lock!");
                return;
            }
            if (gbLockCommMng.OpenCommPort())
            {
                btnClearLockCard.Enabled = false;
                // 显示状态信息
                statusCom.Text = gbSettingDM.DeviceComm;
                // 等待读卡器初始化完成
                System.Threading.Thread.Sleep(500);
                // 清空卡片
                gbOptState = CardOperateStateEnum.ClearCardSingle;
                // gbOptState is set before sending so that the reply, when it arrives, is handled
                // as a standalone clear.
                gbLockCommMng.SendCardClear();
            }
            else
            {
                SJTools.ShowErrorDialog("Failed to open the lock serial port!");
            }
        }

        /// <summary>
        /// Needs at least one listed card; the lock is cleared first and then each listed card is
        /// added in order.
        /// </summary>
        private void btnAddLockCard_Click(object sender, EventArgs e)
        {
            if (gbLockCommMng == null)
                return;
            if (listCard.ItemCount <= 0)
            {
                SJTools.ShowErrorDialog("The authorization card is empty, unable to authorize to the lock!");
                return;
            }

            // 清空提示信息
            statusCom.Text = "";
            // 隐藏提示图标
            ShowPicture(picResult, null);

            // 打开端口连接
            if (gbLockCommMng.OpenCommPort())
            {
                statusCom.Text = gbSettingDM.DeviceComm;
            }
            else
            {
                statusCom.Text = "";
                SJTools.ShowErrorDialog("Failed to open the lock serial port!");
            }

            // Resetting to None makes the first pass of the loop send the clear command, even if
            // an earlier run ended in a failure state.
            gbOptState = CardOperateStateEnum.None;

            // 执行锁授权卡片功能
            LockAddCardFunction();
        }

        /// <summary>
        /// 锁授权卡片功能
        /// </summary>
        private void LockAddCardFunction()
        {
            // If the port failed to open above, nothing is sent and the button stays enabled.
            if (gbLockCommMng == null || !gbLockCommMng.ComOpened)
                return;

            // 在正在授权卡片时锁定授权按钮
            SetControlEnabled(btnAddLockCard, false);
            // 等待锁应答的秒数
            int waitCount = 0;
            try
            {
                // State machine driven by the reply handlers; with three cards: clear sent,
                // ClearCardSuccess, add index 0, AddCardSuccess, add 1, add 2, then index 3 ≥ 3
                // shows OK and exits.
                while (true)
                {
                    if (gbOptState == CardOperateStateEnum.None)
                    {
                        // 开始清空卡片内容
                        gbOptState = CardOperateStateEnum.ClearCard;
                        gbLockCommMng.SendCardClear();
                    }
                    else if (gbOptState == CardOperateStateEnum.ClearCardSuccess)
                    {
                        // 清空完成，开始授权卡片
                        cardIndex = 0;
                        gbOptState = CardOperateStateEnum.AddCard;
                        // 发送第一个需要授权的卡号
                        string cardID = listCard.Items[cardIndex].ToString();
                        gbLockCommMng.SendCardAdd(cardID);
                    }
                    else if (gbOptState == CardOperateStateEnum.AddCardSuccess)
                    {
                        // 执行下一个卡片授权
                        cardIndex = cardIndex + 1;
                        // Reaching the list count after the last success means every card was
                        // added.
                        if (cardIndex >= listCard.ItemCount)
                        {
                            // 全部卡片授权成功，退出
                            // 显示授权成功状态图标
                            ShowPicture(picResult, true);
                            break;
                        }
                        gbOptState = CardOperateStateEnum.AddCard;
                        string cardID = listCard.Items[cardIndex].ToString();
                        gbLockCommMng.SendCardAdd(cardID);
                    }

                    // 等待1秒
                    for (int i = 0; i < 10; i++)
                    {
                        // Ten 100 ms sleeps, each followed by DoEvents, keep the form responsive
                        // and let Invoke calls queued by the reply handlers run while the loop
                        // waits.
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }

                    // 锁5秒内无应答，视为清空或授权失败
                    if (gbOptState == CardOperateStateEnum.ClearCard || gbOptState == CardOperateStateEnum.AddCard)
                    {
                        // waitCount counts one-second passes spent waiting for a reply; the fifth
                        // unanswered pass turns the wait into a failure.
                        if (++waitCount >= 5)
                        {
                            // A clear with no reply becomes ClearCardFail and an add with no reply
                            // becomes AddCardFail, so both leave through the failure branch below.
                            gbOptState = gbOptState == CardOperateStateEnum.ClearCard ? CardOperateStateEnum.ClearCardFail : CardOperateStateEnum.AddCardFail;
                        }
                    }
                    else
                    {
                        // Any state other than waiting resets the counter, so each command gets
                        // its own five seconds.
                        waitCount = 0;
                    }

                    // 清空卡片失败或是授权卡片失败则直接退出
                    if (gbOptState == CardOperateStateEnum.ClearCardFail || gbOptState == CardOperateStateEnum.AddCardFail)
                    {
                        // 显示授权失败状态图标
                        ShowPicture(picResult, false);
                        // A single failed card ends the run; cards after it are not sent.
                        break;
                    }
                }
            }
            catch
            {
                // 授权过程出错，显示授权失败状态图标
                ShowPicture(picResult, false);
            }
            finally
            {
                // Runs on success, failure and exception alike, so the button is always re-enabled
                // and the port closed.
                SetControlEnabled(btnAddLockCard, true);
                if (gbLockCommMng != null)
                {
                    gbLockCommMng.CloseCommPort();
                    statusCom.Text = "";
                }
            }
        }

        #endregion ==========功能处理结束==========
    }
}
