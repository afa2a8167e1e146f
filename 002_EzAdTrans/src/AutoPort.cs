/*
 * Finds the serial port and baud rate on which a device sends a start packet, by listening on
 * every port the system lists at the same time. ExecAutoPortOpenProgress shows a browser form and
 * a modal progress form while _execAutoPortOpenProgress runs on a delegate thread. That method
 * opens each port at 115200 baud and starts one _execPortOpen worker per port. Each worker calls
 * _waitPacket over and over, switching between 115200 and 460800 after each failed 1.5-second
 * wait, until a start packet arrives; it then replies through _sendPacket. The shared flags
 * m_isAutoPortOpen, m_isStart and m_isCancel let the first success, a timeout or the Cancel button
 * stop all workers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO.Ports;

namespace EzAdTrans
{
  class AutoPort
  {
    // ===================================================
    // const
    // ===================================================
    // シリアルポート ボーレート
    private const int       BAUDRATE_115200 = 115200;
    private const int       BAUDRATE_460800 = 460800;
    /// <summary>
    /// Milliseconds that each _waitPacket call waits before the worker switches to the other baud
    /// rate; Environment.TickCount counts in milliseconds.
    /// </summary>
    private const uint      BAUD_CHANGE_TIME = 1500;

    // ===================================================
    // field
    // ===================================================
    private bool m_isStart;
    /// <summary>
    /// Set true once the progress wait loop ends, so every worker's _waitPacket and _sendPacket
    /// return CTRLFLOW_FAIL on their next check.
    /// </summary>
    private bool m_isCancel;
    /// <summary>
    /// True while the search runs; the first worker that gets a start packet or times out clears
    /// it, which ends the other workers' loops and the progress wait loop.
    /// </summary>
    private bool m_isAutoPortOpen;

    // ===================================================
    // static
    // ===================================================
    private delegate void InvokeDelegate();
    private delegate int AutoPortOpenProgressDelegate( IProgressCallback callback,
                                                       uint timeout,
                                                       bool isCommandLine,
                                                       out string portText,
                                                       out string baudRate );
    private delegate int ExecPortOpenDelegate( SerialPort port,
                                               uint timeout,
                                               bool isCommandLine,
                                               out string portText,
                                               out string baudRateText );

    // ===================================================
    // constractor
    // ===================================================
    public AutoPort()
    {
      m_isStart = false;
      m_isCancel = false;
      m_isAutoPortOpen = false;
    }

    // ===================================================
    // プロパティ
    // ===================================================
    public void Stop()
    {
      // _waitPacket and _sendPacket return USER_CANCEL at once after this, but _execPortOpen keeps
      // looping until m_isAutoPortOpen is cleared or its own timeout passes.
      m_isStart = false;
    }

    // ===================================================
    // publicメソッド
    // ===================================================
    //-----------------------------------------------
    // AUTO Port Openシーケンス実行
    //-----------------------------------------------
    public int ExecAutoPortOpenProgress( uint timeout,
                                         bool isCommandLine,
                                         out string portText,
                                         out string baudRateText )
    {
      int _ret;
      AutoPortOpenProgressDelegate _d;
      IAsyncResult _callback;

      // IEブラウザ(初期ページ)表示
      using (FormBrowser _formBrowser = new FormBrowser())
      {
        // The browser form is shown through BeginInvoke so this call does not wait for it; the
        // handle is kept so the call can be ended after the form is closed.
        IAsyncResult _BrowserCallback = _formBrowser.BeginInvoke(new InvokeDelegate(_formBrowser.Show), null);
        using (ProgressForm _form = new ProgressForm(true))
        {
          _d = new AutoPortOpenProgressDelegate(_execAutoPortOpenProgress);
          // The search runs on a thread-pool thread with the progress form as its callback, so
          // ShowDialog below can run the modal loop on this thread.
          _callback = _d.BeginInvoke(_form,
                                     timeout,
                                     isCommandLine,
                                     out portText,
                                     out baudRateText,
                                     null,
                                     null);
          _form.ShowDialog();
        }
        // EndInvoke waits for the search thread and supplies the real port and baud texts; the out
        // arguments given to BeginInvoke are not where the results arrive.
        _ret = _d.EndInvoke(out portText, out baudRateText, _callback);

        // The browser form is closed only after the search has returned, and its pending
        // BeginInvoke is ended after that.
        _formBrowser.Close();
        _formBrowser.EndInvoke(_BrowserCallback);
      }

      return _ret;
    }

    //-----------------------------------------------
    // progress実行
    //-----------------------------------------------
    private int _execAutoPortOpenProgress(IProgressCallback callback, uint timeout, bool isCommandLine, out string portText, out string baudRateText)
    {
      // Stays INTERNAL_ERROR when no port opens or no worker reports NORMAL and none throws.
      int _ret = (int)ErrorCode.INTERNAL_ERROR;
      List<AutoPortWork> _autoPortDelegateList = new List<AutoPortWork>();
      string _portText, _baudRateText;
      string[] _portNames;

      // With no port names the worker list stays empty, Begin is never called and the method
      // returns INTERNAL_ERROR after callback.End.
      _portNames = SerialPort.GetPortNames();
      portText = string.Empty;
      baudRateText = string.Empty;

      // All three flags are set before any worker starts, because each worker loops only while
      // m_isAutoPortOpen is true and _waitPacket stops at once if m_isStart is false or m_isCancel
      // is true.
      m_isCancel = false;
      m_isStart = true;
      m_isAutoPortOpen = true;

      // 各StartPacket待ちをスレッド実行
      foreach (string _vPortName in _portNames)
      {
        SerialPort _port = new SerialPort(_vPortName);
        if (_port.IsOpen == false)
        {
          _port.BaudRate = BAUDRATE_115200;
          // A port that fails to open at 115200, for example one held by another program, is
          // logged and gets no worker.
          try
          {
            _port.Open();
          }
          catch (Exception e)
          {
            LogAPI.WriteException(e.Message);
            continue;
          }
          ExecPortOpenDelegate _d = new ExecPortOpenDelegate(_execPortOpen);
          // Each port gets its own delegate thread; its results are read later through EndInvoke,
          // not from these local variables.
          IAsyncResult _callback = _d.BeginInvoke(_port,
                                                  timeout,
                                                  isCommandLine,
                                                  out _portText,
                                                  out _baudRateText,
                                                  null,
                                                  null);
          // The delegate, its async handle and the port are kept together so each worker can be
          // joined and its port closed.
          _autoPortDelegateList.Add(new AutoPortWork(_d, _callback, _port));
        }
      }

      if (_autoPortDelegateList.Count != 0)
      {
        // ユーザからのキャンセルを待つ
        try
        {
          callback.Begin();
          callback.SetText(Resources.Resources.MESSAGE_AUTOPORT);
          // Polls every 10 ms until the user cancels or a worker clears m_isAutoPortOpen; with
          // timeout 0 no worker ever times out, so only success or Cancel ends this loop.
          while (true)
          {
            if (callback.IsAborting)
            {
              LogAPI.WriteSequence("Cancel Button ON");
              break;
            }
            // AutoPort処理完了
            if (m_isAutoPortOpen == false)
            {
              break;
            }

            Thread.Sleep(10);
          }
        }
        catch (Exception e)
        {
          LogAPI.WriteException(e.Message);
        }

        // Setting m_isCancel and clearing m_isAutoPortOpen before joining makes each remaining
        // worker leave _waitPacket and its loop within about 10 ms, so EndInvoke below does not
        // wait for the full timeout.
        m_isCancel = true;
        m_isStart = false;
        m_isAutoPortOpen = false;

        // 各スレッドの終了待ち
        foreach (AutoPortWork _vDelegate in _autoPortDelegateList)
        {
          try
          {
            // If more than one worker reports NORMAL, the last one in list order supplies the port
            // and baud texts.
            if (_vDelegate.execPortOpenDelegate.EndInvoke(out _portText, out _baudRateText, _vDelegate.asyncResult) == (int)ErrorCode.NORMAL)
            {
              _ret = (int)ErrorCode.NORMAL;
              portText = _portText;
              baudRateText = _baudRateText;
            }
          }
          catch (Exception e)
          {
            LogAPI.DebugWriteLine( e.ToString() );
            LogAPI.WriteException(e.Message);

            // A throwing worker changes the result only if no earlier worker in the list reported
            // NORMAL; a later NORMAL still overrides it.
            if (_ret != (int)ErrorCode.NORMAL)
            {
              _ret = -10012;
            }
          }

          // Every port is closed after its worker is joined, the successful one included, so the
          // caller gets a name and a rate, not an open port.
          _vDelegate.port.Close();
        }
      }

      // ProgressForm終了通知
      if (callback != null)
      {
        // End is called whether or not any port opened.
        callback.End();
      }

      // Only m_isCancel is reset here; m_isStart and m_isAutoPortOpen were cleared above, which
      // happens only when at least one port opened.
      m_isCancel = false;
      return _ret;
    }

    //-----------------------------------------------
    // port open実行
    //-----------------------------------------------
    private int _execPortOpen( SerialPort port, uint timeout, bool isCommandLine, out string portText, out string baudRateText )
    {
      // 520 bytes holds the 5-byte header plus a body of up to 515 bytes, the most _waitPacket
      // accepts; the same buffer is reused to build the reply.
      byte[] _buf = new byte[520];
      portText = string.Empty;
      baudRateText = string.Empty;

      // Bytes that arrived before this worker started are dropped so parsing begins on fresh data.
      port.DiscardInBuffer();
      port.DiscardOutBuffer();

      // Elapsed time is an unsigned difference, so it stays right across a TickCount wrap: start
      // 0xFFFFFF00 and end 0x100 give 0x200, which is 512 ms.
      uint _start = (uint)Environment.TickCount;
      // StartPacket待ち
      while (m_isAutoPortOpen)
      {
        // タイムアウト判定
        if ( timeout > 0 )
        {
          // With timeout 0 this check is skipped and only success, cancel or another worker ends
          // the loop.
          uint _end = (uint)Environment.TickCount;
          if ( timeout < ( _end - _start ) )
          {
            LogAPI.DebugWriteLine(">>>> r timeout" + timeout.ToString() );
            // Clearing the shared flag on timeout also stops every other worker and the progress
            // wait loop, so one timed-out port ends the whole search.
            m_isAutoPortOpen = false;
            return -1;
          }
        }
        // StartPacket受信
        int _ret = _waitPacket(port, _buf, BAUD_CHANGE_TIME);
        if (_ret != (int)ErrorCode.NORMAL)
        {
          // The rates alternate 115200, 460800, 115200 and so on, each for one 1.5-second wait;
          // the input buffer is emptied after each change because bytes received at the wrong rate
          // cannot be parsed.
          if (port.BaudRate == BAUDRATE_460800)
          {
            port.BaudRate = BAUDRATE_115200;
            port.DiscardInBuffer();
          }
          else
          {
            try
            {
              port.BaudRate = BAUDRATE_460800;
              port.DiscardInBuffer();
            }
            catch
            {
              // 460800に対応していない場合(別スレッドで115200で開いている場合)は
              // 何もしない
            }
          }
          continue;
        }

        // StartPacket
        int _countA, _countB, _len;
        // A packet that does not parse as a start packet is dropped, and the loop waits for the
        // next one at the same rate.
        if (PacketAPI.ParseStartPacket(_buf, out _countA, out _countB) == (int)ErrorCode.NORMAL)
        {
          if (!isCommandLine)
          {
            _len = PacketAPI.MakeReturnPacket(_buf, "0002");	// “0002’を返信
          }
          else
          {
            _len = PacketAPI.MakeReturnPacket(_buf, "0003");		// ’0003’を返信
          }
          // The send result is not checked; the port is reported as found even if the write fails.
          _sendPacket(port, _buf, _len);

          //  AutoPort完了
          portText = port.PortName;
          // The rate recorded is the one at which the start packet arrived.
          baudRateText = port.BaudRate.ToString();
          m_isAutoPortOpen = false;
          return (int)ErrorCode.NORMAL;
        }
      }

      // Reached when a cancel, or a success or timeout in another worker, has cleared
      // m_isAutoPortOpen.
      return -1;
    }

    //-----------------------------------------------
    // 送信
    //-----------------------------------------------
    private int _sendPacket( SerialPort port, Byte[] data, int len )
    {
      // Checks run in this order, so a stop is reported as USER_CANCEL even when m_isCancel is
      // also set.
      if (m_isStart == false)
      {
        return (int)ErrorCode.USER_CANCEL;
      }

      if (m_isCancel == true)
      {
        return (int)ErrorCode.CTRLFLOW_FAIL;
      }

      if (port.IsOpen == false)
      {
        return (int)ErrorCode.PORT_OPEN_ERR;
      }

      if (len <= 0)
      {
        return (int)ErrorCode.MISMATCH_DATALEN;
      }

      try
      {
        // Pending input is discarded before the write so later reads start after this reply.
        port.DiscardInBuffer();
        port.Write(data, 0, len);
      }
      catch (Exception e)
      {
        LogAPI.DebugWriteLine(e.ToString());
        LogAPI.WriteException(e.Message);
        return (int)ErrorCode.FILE_SND_WRT;
      }
      return (int)ErrorCode.NORMAL;
    }
    //-----------------------------------------------
    // 受信
    //-----------------------------------------------
    private int _waitPacket( SerialPort port, Byte[] data, uint timeout )
    {
      int _state, _wantSize, _curPos, _pktSize;
      uint _end, _start;
      bool _packetOk = true;

      // The four length bytes are decoded as Shift_JIS; ASCII digits decode the same way in it.
      System.Text.Encoding _enc = Encoding.GetEncoding("Shift_JIS");

      // State 0 looks for the 0x02 start byte, state 1 reads a 4-character decimal length and
      // state 2 reads that many body bytes in one block.
      _state = 0;
      _wantSize = 1;
      _curPos = 0;
      _packetOk = true;
      _start = (uint)Environment.TickCount;

      while (_packetOk)
      {
        if (m_isStart == false)
        {
          return (int)ErrorCode.USER_CANCEL;
        }

        if (m_isCancel == true)
        {
          return (int)ErrorCode.CTRLFLOW_FAIL;
        }

        if (port.IsOpen == false)
        {
          return (int)ErrorCode.PORT_OPEN_ERR;
        }

        try
        {
          // Each piece is read only once BytesToRead reaches its full size; exceptions here are
          // caught and the loop simply polls again until timeout or a stop flag.
          if (port.BytesToRead >= _wantSize)
          {
            port.Read(data, _curPos, _wantSize);
            switch (_state)
            {
              case 0:
                LogAPI.DebugWriteLine(" >>>> r state0");
                // Any byte other than 0x02 is read without moving _curPos, so the next byte
                // overwrites it.
                if (data[_curPos] == 0x02)
                {
                  _curPos += _wantSize;
                  _state = 1;
                  _wantSize = 4;
                  break;
                }
                break;
              case 1:
                LogAPI.DebugWriteLine(" >>>> r state1");
                try
                {
                  // For example the bytes "0010" give _pktSize 10, so state 2 waits for 10 body
                  // bytes at offset 5.
                  _pktSize = int.Parse(_enc.GetString(data, _curPos, _wantSize));
                }
                catch
                {
                  _pktSize = -1;
                }
                // A length that will not parse, or whose body read after the 5-byte header would
                // pass the end of the buffer (for example 0516 in 520 bytes), restarts the search
                // for 0x02.
                if ((_pktSize < 0) || (_curPos + _wantSize + _pktSize > data.Length))
                {
                  _state = 0;
                  _wantSize = 1;
                  _curPos = 0;
                  break;
                }
                _state = 2;
                _curPos += _wantSize;
                _wantSize = _pktSize;
                break;
              case 2:
                {
                  LogAPI.DebugWriteLine(" >>>> r state2");
                  // The whole packet now sits in data from offset 0 to _curPos + _pktSize; leaving
                  // the loop returns NORMAL.
                  _packetOk = false;
                  break;
                }
            }
          }
        }
        catch
        {
        }

        // タイムアウト判定
        if (timeout > 0)
        {
          _end = (uint)Environment.TickCount;
          // The timeout covers the whole packet, not each byte: with 1500 ms, a packet whose body
          // is still arriving after 1.5 s is abandoned along with its partial data.
          if (timeout < (_end - _start))
          {
            LogAPI.DebugWriteLine(">>>> r timeout" + timeout.ToString());
            return (int)ErrorCode.RECV_TIMEOUT;
          }
        }

        Thread.Sleep(10);
      }
      return (int)ErrorCode.NORMAL;
    }

    // ===================================================
    // クラス
    // ===================================================
    private class AutoPortWork
    {
      //-----------------------------------------------
      // プロパティ
      //-----------------------------------------------
      public ExecPortOpenDelegate execPortOpenDelegate { get; set; }
      /// <summary>
      /// Handle from the worker's BeginInvoke, passed back to EndInvoke to join the worker and read
      /// its out results.
      /// </summary>
      public IAsyncResult asyncResult { get; set; }
      public SerialPort port { get; set; }

      //-----------------------------------------------
      // constractor
      //-----------------------------------------------
      public AutoPortWork(ExecPortOpenDelegate execPortOpenDelegate, IAsyncResult asyncResult, SerialPort port)
      {
        this.execPortOpenDelegate = execPortOpenDelegate;
        this.asyncResult = asyncResult;
        this.port = port;
      }
    }
  }
}
