/*
 * Runs a framed request/answer protocol over a socket: Net's constructor starts two background
 * threads, one reading packets into an input queue and one draining an output queue to the socket.
 * Each packet is a 7-byte header (type, data-type flags, one-byte id, four-byte body size)
 * followed by a body that is zlib-deflated when the Compress flag is set. Callers queue a request
 * with sendReqest, which returns its packet id, then poll the input queue for the Answer carrying
 * that id. Incoming Requests are handed out by getInputRequest, and ping requests are answered by
 * the read thread itself. Timeouts are measured on a coarse clock that a 100 ms timer advances,
 * and setSleep/unsetSleep suspend socket I/O by holding two mutexes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using cyvadex.core.log;
using cyvadex.core.math;
using System.IO.Compression;
using System.IO;


namespace cyvadex.net {
	public class Net {

		/// <summary>
		/// Used for every header read and as the starting body-read timeout.
		/// </summary>
		public static readonly int defaultTimeout_msec = 30000;
		public static readonly int maxQueueLength_in = 255;
		public static readonly int maxQueueLength_out = 5;
		private readonly ISocket s;
		/// <summary>
		/// Timeout for reading a packet body; headers always use defaultTimeout_msec.
		/// </summary>
		private int timeOutForRead_msec = defaultTimeout_msec;
		/// <summary>
		/// Running total of bytes passed to the socket by write, headers included.
		/// </summary>
		private int bytesOut = 0;

		/// <summary>
		/// Last id given to an outgoing request; getPacketId moves it through 1..254.
		/// </summary>
		private byte packetId = 0;



		/// <summary>
		/// Mutex-guarded packet list shared between the I/O threads and callers; packets leave
		/// oldest first, either unconditionally or by matching type and id.
		/// </summary>
		private class PacketQueue {
			private List<Packet> list = new List<Packet>();
			private readonly Mutex mutex = new Mutex();
			/// <summary>
			/// Set while the list holds a packet of any type, so a wait on it says only that
			/// something is queued, not that it is a Request or a wanted Answer.
			/// </summary>
			public readonly ManualResetEvent eventNonEmptyList = new ManualResetEvent(false);
			public PacketQueue() {}

			/// <summary>
			/// Reads the count without the mutex, so the value is only a snapshot; it feeds logging
			/// and the writer's drain loop.
			/// </summary>
			public int size() { return list.Count; }

			public int getRequestCount() {
				this.mutex.WaitOne();
				int c = 0;
				foreach(Packet p in list) {
					if(p.header.type == PacketType.Request) {
						c++;
					}
				}
				this.mutex.ReleaseMutex();
				return(c);
			}

			/// <summary>
			/// Called only with the mutex held, so the event changes in step with the list.
			/// </summary>
			private void refreshEventState() {
				if(list.Count>0) {
					this.eventNonEmptyList.Set();
				}
				else {
					this.eventNonEmptyList.Reset();
				}
			}

			public void add(Packet _p) {
				this.mutex.WaitOne();
				this.list.Add(_p);
				refreshEventState();
				this.mutex.ReleaseMutex();
			}

			public Packet getFirstPacket() {
				this.mutex.WaitOne();
				Packet p = null;
				if(list.Count>0) {
					p = list[0];
					list.RemoveAt(0);
				}
				refreshEventState();
				this.mutex.ReleaseMutex();
				return(p);
			}

			/// <summary>
			/// Removes the oldest Request and leaves answers and other packets in place; null when
			/// none is queued.
			/// </summary>
			public Packet getFirstRequest() {
				this.mutex.WaitOne();
				Packet p = null;
				for(int i = 0;i<this.list.Count;i++) {
					Packet pi = list[i];
					if(pi.header.type == PacketType.Request) {
						p = pi;
						list.RemoveAt(i);
						refreshEventState();
						break;
					}
				}
				this.mutex.ReleaseMutex();
				return(p);
			}

			/// <summary>
			/// The header id is a byte, so only _id values 0..255 can ever match.
			/// </summary>
			public Packet getAnswerPacketById(int _id) {
				this.mutex.WaitOne();
				Packet p = null;
				for(int i = 0;i<this.list.Count;i++) {
					Packet pi = list[i];
					if(pi.header.type == PacketType.Answer && pi.header.id == _id) {
						p = pi;
						list.Remove(pi);
						refreshEventState();
						break;
					}
				}

				this.mutex.ReleaseMutex();
				return(p);
			}
			public Packet getPingAnswerPacketById(int _id) {
				this.mutex.WaitOne();
				Packet p = null;
				for(int i = 0;i<this.list.Count;i++) {
					Packet pi = list[i];
					if(pi.header.type == PacketType.PingAnswer && pi.header.id == _id) {
						p = pi;
						list.Remove(pi);
						refreshEventState();
						break;
					}
				}

				this.mutex.ReleaseMutex();
				return(p);
			}
		}

		/// <summary>
		/// qin receives every incoming packet except ping requests; qout holds packets waiting for
		/// the write thread.
		/// </summary>
		private readonly PacketQueue qin = new PacketQueue();
		private readonly PacketQueue qout = new PacketQueue();
		/// <summary>
		/// Set by sendReqest so the writer flushes at once instead of at the end of its 100 ms
		/// wait.
		/// </summary>
		private readonly AutoResetEvent eventOut = new AutoResetEvent(false);
		private Mutex writeMutex = new Mutex();

		private System.Timers.Timer timer = new System.Timers.Timer(100);
		/// <summary>
		/// Starts at DateTime.Now.Ticks and rises by 1,000,000 (100 ms in 100-ns ticks) on each
		/// timer event, so a difference divided by 10,000 gives milliseconds in steps of 100.
		/// </summary>
		private Int64 Ticks = 0;


		/// <summary>
		/// The timer and both threads start here, so the object is live on return; the threads run
		/// until socketClose sets stop_.
		/// </summary>
		public Net(ISocket _s) {
			this.s = _s;
			this.Ticks = DateTime.Now.Ticks;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
			this.timer.Start();

			Thread t1 = new Thread(this.loopRead);
			t1.Start();
			Thread t2 = new Thread(this.loopWrite);
			t2.Start();
		}

		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
			this.Ticks += 1000*1000;
		}

		/// <summary>
		/// stop_ ends both loops; sleep_ makes them idle in 100 ms polls.
		/// </summary>
		private Boolean stop_ = false;
		private Boolean sleep_ = false;

		/// <summary>
		/// Held by readBytes and write around each socket access, and held together by setSleep for
		/// as long as the sleep lasts.
		/// </summary>
		private readonly Mutex mSleepRead = new Mutex(false);
		private readonly Mutex mSleepWrite = new Mutex(false);

		/// <summary>
		/// Waits for any read or write in progress to release its mutex, which can take as long as
		/// a pending read's timeout, then holds both until unsetSleep. A Mutex belongs to the
		/// thread that acquired it, so unsetSleep must run on the same thread.
		/// </summary>
		public void setSleep() {
			mSleepRead.WaitOne();
			mSleepWrite.WaitOne();
			Log.debug(0,"cyvadex.net.Net.setSleep");
			this.sleep_ = true;

		}
		public void  unsetSleep() {
			mSleepRead.ReleaseMutex();
			mSleepWrite.ReleaseMutex();
			Log.debug(0,"cyvadex.net.Net.unsetSleep");
			this.sleep_ = false;
		}

		public Boolean isSleep {
			get { return sleep_;  }
		}


		private Packet makePingRequest() {
			Packet p = new Packet(new NetPacketHeader(PacketType.PingRequest,PacketDataType.Text,0,0),null);
			return(p);
		}
		/// <summary>
		/// The answer echoes the request's id so the peer can match it; the cast keeps only the low
		/// byte.
		/// </summary>
		private Packet makePingAnswer(int _packetid) {
			Packet p = new Packet(new NetPacketHeader(PacketType.PingAnswer,PacketDataType.Text,(byte)_packetid,0),null);
			return(p);
		}

		/// <summary>
		/// Returns the body as plain bytes: a copy of _len bytes from _offset, or with the Compress
		/// flag the inflated stream. Inflater(false) expects a zlib header, as written by
		/// Deflater(...,false) in prepareForSend. Any failure is logged and becomes a NetException.
		/// </summary>
		private byte[] procPacket(NetPacketHeader _header,byte[] _data,int _offset,int _len) {
			byte[] res = null;
			try {
				if((_header.dataType&PacketDataType.Compress) != 0) {
					MemoryStream ms = new MemoryStream();
					ms.Write(_data,_offset,_len);
					ms.Position = 0;
					ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream gzi = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(ms,new ICSharpCode.SharpZipLib.Zip.Compression.Inflater(false));
					MemoryStream ss = new MemoryStream();
					int len;
					// Inflated output is read in 1 KB chunks and gathered in a MemoryStream,
					// whatever the compressed size.
					byte[] buf = new Byte[1024*1];
					while((len = gzi.Read(buf,0,buf.Length)) > 0) {
						ss.Write(buf,0,len);
					}
					gzi.Close();
					res = ss.ToArray();
				}
				else {
					res = new byte[_len];
					Array.Copy(_data,_offset,res,0,_len);
				}
			}
			catch(Exception e) {
				Log.error(e.Message+"\n"+e.StackTrace);
				throw(new NetException("Error processing package"));
			}
			return(res);
		}

		/// <summary>
		/// Reads _bytes bytes unless time runs out, and returns null when a read yields 0, which
		/// TcpSocket.read reports for a closed peer, an error or a receive timeout alike. A
		/// zero-byte request returns an empty array without touching the socket.
		/// </summary>
		private byte[] readBytes(int _bytes,int _timeout_msec) {
			if(_bytes == 0) return(new Byte[0]);
			mSleepRead.WaitOne();
			int pos = 0;
			// grown as the bytes arrive, not taken at once at the size the header announces
			byte[] buf = new Byte[System.Math.Min(_bytes,1024*1)];
			Int64 stime = this.Ticks;
			int c = 0;
			try {
				s.setSoTimeout(_timeout_msec);
				// The loop stops when all bytes are in or when no byte has arrived for
				// _timeout_msec on the Ticks clock. stime is reset after each chunk, so the limit
				// runs between chunks, not over the whole read; 30000 ms becomes 300,000,000
				// ticks, i.e. 300 timer events.
				while(pos<_bytes && (( Ticks-stime)<(_timeout_msec*10000)) && (c*10)< _timeout_msec) {
					// The buffer doubles when full but never exceeds _bytes: for 5000 bytes it
					// goes 1024, 2048, 4096, 5000.
					if(pos == buf.Length) Array.Resize(ref buf,(int)System.Math.Min(2L*buf.Length,_bytes));
					int t = s.read(buf,pos,(buf.Length-pos));
					if(t>0) {
						stime = Ticks;
						c = 0;
						Thread.Sleep(10);
						c++;
					}
					else {
						return(null);
					}
					pos+=t;
				}
			}
			finally {
				mSleepRead.ReleaseMutex();
			}
			// The socket timeout is reset to 0 only when the loop ends; the null return skips
			// this. If time ran out, the returned array may be shorter than _bytes or only partly
			// filled.
			s.setSoTimeout(0);
			return(buf);
		}

		/// <summary>
		/// Returns null when a full 7-byte header cannot be read; exceptions are logged and
		/// swallowed so the read loop keeps going.
		/// </summary>
		private NetPacketHeader readHeader() {
			NetPacketHeader header = null;
			try {
				byte[] b = this.readBytes(NetPacketHeader.headerSize_bytes,Net.defaultTimeout_msec);
				if(b!=null && b.Length == NetPacketHeader.headerSize_bytes) {
					header = NetPacketHeader.parse(b);
					Log.debug(15,"read header <"+GetHashCode()+">: [" + b[0]+"/"+b[1]+"/"+b[2]+"/"+b[3]+"/"+b[4]+"/"+b[5]+"/"+b[6]+"]");
					Log.debug(15,"read header <"+GetHashCode()+">: [" + header.type+"/"+header.size+" bytes]");

				}
			}
			catch(System.Net.Sockets.SocketException se) {
				Log.error("SocketException "+se.Message+" "+ se.ErrorCode.ToString()+" ("+se.SocketErrorCode+")  \n"+se.StackTrace);
			}
			catch(Exception e) {
				Log.error(e.Message+"\n"+e.StackTrace);
			}

			return(header);
		}


		/// <summary>
		/// Returns null when no header arrived. A header with size 0 gives a packet with null data;
		/// otherwise the body is read and passed through procPacket. A missing body and every other
		/// error are rethrown as NetException carrying the message.
		/// </summary>
		private Packet readPacket() {
			Packet packet = null;
			try {
				NetPacketHeader header = this.readHeader();
				if(header!=null) {
					if(header.size>0) {
						byte[] buffer = this.readBytes(header.size,this.timeOutForRead_msec);
						if(buffer!=null) {
							byte[] inflatedBuff = this.procPacket(header,buffer,0,buffer.Length);
							packet =  new Packet(header,inflatedBuff);
						}
						else {
							throw(new NetException("Error reading packet[1]"));
						}
					}
					else {
						packet = new Packet(header,null);
					}
				}
			}
			catch(Exception e) {
				Log.error(e.Message+"\n"+e.StackTrace);
				throw(new NetException(e.Message));
			}
			return(packet);
		}

		private void loopRead() {
			while(!this.stop_) {
				try {
					if(!sleep_ && !stop_) {
						Packet p = this.readPacket();
						if(p!=null) {
							// Ping requests are answered here and never reach qin. The answer is
							// queued without setting eventOut, so it goes out at the writer's next
							// 100 ms wake-up.
							if(p.header.type == PacketType.PingRequest) {
								Packet pa = this.makePingAnswer(p.header.id);
								String sbg = p.header.type+" "+qout.size()+" "+p.header.id+" "+((p.header.size>0)?p.getAsString():"");
								Log.debug(10, "IN>PacketType.PingRequest>"+sbg);

								qout.add(pa);
							}
							else {
								String sbg = p.header.type+" "+qin.size()+" "+p.header.id+" "+((p.header.size>0)?p.getAsString():"");
								Log.debug(10, "IN>"+sbg);

								// Each incoming Request gets an immediate empty Text Answer with
								// its id, queued before the request itself enters qin.
								if(p.header.type == PacketType.Request)
									this.sendAnswer(p.header.id,PacketDataType.Text, "");

								qin.add(p);
							}

						}
					}
					else {
						Thread.Sleep(100);
						Log.debug(1,"net.loopRead "+qin.size());

					}
				}
				catch(Exception e) {
					Log.error(e.Message+"\n"+e.StackTrace);
				}
				// The 10 ms pause runs on every pass, after errors too, so a failing socket does
				// not spin the thread.
				Thread.Sleep(10);
			}
		}

		private void loopWrite() {
				while(!this.stop_) {
					if(!sleep_) {
						try {
							// Returns on a signal or after 100 ms, so packets queued without
							// eventOut still go out within about 100 ms.
							this.eventOut.WaitOne(100,false);
							if(!this.stop_  && !sleep_ )
								this.writeFlush();
						}
						catch(Exception e) {
							Log.error(e.Message+"\n"+e.StackTrace);
						}

					}
					else {
						Thread.Sleep(100);
						Log.debug(1,"net.loopWrite "+qout.size());
					}
				}
		}

		/// <summary>
		/// Sends qout oldest first, including packets added while draining. An exception from write
		/// ends this pass and leaves the remaining packets queued for the next one.
		/// </summary>
		private void writeFlush() {
				try {
					this.writeMutex.WaitOne();
					while(this.qout.size()>0) {
						Packet p = qout.getFirstPacket();
						if(p!=null) {
							String sbg = p.header.type.ToString();
							if(p.header.type == PacketType.PingAnswer) {
								Log.debug(10, "OUT>PacketType.PingRequest>"+sbg);
							}
							Log.debug(10, "OUT>"+sbg);
							this.write(p);
						}
					}					
					this.writeMutex.ReleaseMutex();
				}
				catch(Exception e) {
					Log.error(e.Message+"\n"+e.StackTrace);
				}
		}

		/// <summary>
		/// Serializes header and body into one buffer and sends it while holding mSleepWrite, so a
		/// send cannot overlap a sleep. The outer catch replaces the inner NetException, so callers
		/// always see "Error writing package&lt;1&gt;" and the detail is only in the log.
		/// </summary>
		private void write(Packet _p) {
			try {
				mSleepWrite.WaitOne();
				byte[] v = _p.getBytes();
				Log.debug(15,"write header <"+GetHashCode()+">: [" + v[0]+"/"+v[1]+"/"+v[2]+"/"+v[3]+"/"+v[4]+"/"+v[5]+"/"+v[6]+"]");
				Log.debug(15,"write header <"+GetHashCode()+">: [" + _p.header.type+"/n:"+_p.header.id+"/"+_p.header.size+" bytes]");
				try {
					s.write(v,0,v.Length);
					bytesOut+=v.Length;
				}
				catch(Exception e) {
					Log.error(e.Message+"\n"+e.StackTrace);
					throw(new NetException("Error writing package["+e.Message+"]"));
				}
			}
			catch(Exception e) {
				Log.error(e.Message+"\n"+e.StackTrace);
				throw(new NetException("Error writing package<1>"));
			}
			finally {
				mSleepWrite.ReleaseMutex();
			}
		}

		/// <summary>
		/// Sets stop_, waits one second so the loops can notice it, then stops the timer and closes
		/// the socket; after this Ticks no longer advances.
		/// </summary>
		public void socketClose() {
			this.stop_ = true;
			Thread.Sleep(1000);
			this.timer.Stop();
			s.close();

		}


		/// <summary>
		/// Encodes the text as UTF-8 and returns the id from the byte overload. lock is re-entrant,
		/// so the nested lock(this) does not block.
		/// </summary>
		public int sendReqest(PacketDataType _dataType,String _text) {
			int r = 0;
			lock(this) {
				try {
					r = this.sendReqest(_dataType,Encoding.UTF8.GetBytes(_text));
					Log.debug(5,_text);
				}
				catch(Exception e) {
					Log.error(e.Message+"\n"+e.StackTrace);
					throw(new NetException(e.Message));
				}
			}
			return(r);
		}

		/// <summary>
		/// Ids cycle through 1..254: from 254 the increment gives 255, which is reset to 1, so 0
		/// and 255 are never handed out. The field is read again after the lock is released.
		/// </summary>
		protected byte getPacketId() {
			lock(this) {
				this.packetId++;
				if(this.packetId==0) this.packetId = 1;
				if(this.packetId == 255) this.packetId = 1;
			}
			return(this.packetId);
		}

		/// <summary>
		/// Request packets get a fresh id, Answer packets keep _packetId, and any other type
		/// throws. With Compress the body is zlib-deflated, and the header size is always the
		/// length of the bytes actually sent, not of _buf.
		/// </summary>
		private Packet prepareForSend(PacketType _type,PacketDataType _dataType,byte _packetId,byte[] _buf) {
			Packet p = null;
			try {
				byte packetId;
				if(_type == PacketType.Request) {
					packetId = this.getPacketId();
				}
				else if(_type == PacketType.Answer) {
					packetId = _packetId;
				}
				else {
					throw(new NetException("Unknown packet type"));
				}
				if((_dataType&PacketDataType.Compress) != 0) {
					MemoryStream ms2 = new MemoryStream();
					Stream gz = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(ms2,new ICSharpCode.SharpZipLib.Zip.Compression.Deflater(ICSharpCode.SharpZipLib.Zip.Compression.Deflater.DEFAULT_COMPRESSION,false));
					gz.Write(_buf,0,_buf.Length);
					gz.Flush();
					// Closing the deflate stream writes out its remaining data, so ms2 holds the
					// complete output before ToArray.
					gz.Close();
					byte[] ba = ms2.ToArray();
					NetPacketHeader h = new NetPacketHeader(_type,_dataType,packetId,ba.Length);
					p = new Packet(h,ba);
					Log.debug(1,String.Format("Net:prepareForSend:<_buf={0} bytesBuffer={1}>",_buf.Length, ba.Length));
				}
				else {
					NetPacketHeader h = new NetPacketHeader(_type,_dataType,packetId,_buf.Length);
					p = new Packet(h,_buf);
				}
			}
			catch(Exception e) {
				Log.error("prepareForSend " + e.Message+"\n"+e.StackTrace);
				throw(new NetException(e.Message));
			}
			return(p);
		}


		/// <summary>
		/// A null body gives a header-only request with a fresh id. Setting eventOut wakes the
		/// writer. The returned id (1..254) is the one the matching Answer must carry.
		/// </summary>
		public int sendReqest(PacketDataType _dataType,Byte[] _b) {
			int r = 0;
			lock(this) {
				try {
					Packet p = null;
					if(_b!=null) {
						p = this.prepareForSend(PacketType.Request,_dataType,0,_b);
					}
					else {
						p = new Packet(new NetPacketHeader(PacketType.Request,_dataType,this.getPacketId(),0),null);
					}
					String sbg = p.header.type+" "+qout.size()+" "+p.header.id+" "+((p.header.size>0)?p.getAsString():"");
					Log.debug(10, "sendReqest>"+sbg);
					qout.add(p);
					this.eventOut.Set();
					r = p.header.id;
				}
				catch(Exception e) {
					Log.error(e.Message+"\n"+e.StackTrace);
					throw(new NetException("Write error"));
				}
			}
			return(r);
		}

		/// <summary>
		/// TcpSocket counts the link as closed once its client is gone or no longer connected.
		/// </summary>
		public Boolean connected() {
			return(!s.isClosed());
		}

		/// <summary>
		/// Waits up to _msec for qin to hold anything, then takes the oldest Request. Returns null
		/// on timeout, and also returns null at once if qin holds only answers, since the event
		/// tracks packets of any type.
		/// </summary>
		public Packet getInputRequest(int _msec) {
			Packet p = null;
			try {
				qin.eventNonEmptyList.WaitOne(_msec,false);
				p = qin.getFirstRequest();
			}
			catch(Exception e) {
				Log.error("getInputRequest > "+e.Message+"\n"+e.StackTrace);
			}
			return(p);
		}
		/// <summary>
		/// Queues the request, then polls qin every 10 ms for an Answer with the returned id;
		/// returns null if none arrives in time. The text is left out of the log when it contains a
		/// "passwd-hash" field.
		/// </summary>
		public Packet sendAndWaitAnswer(PacketDataType _dataType,String _text,int _timeOut) {
			Packet p = null;
			string b = "";
			int r = this.sendReqest(_dataType,_text);
			b+="Net:SendRequest:["+r+"]";
			var tt = Ticks;
			int c = 0;

			// Ends on an answer, on stop_, when elapsed Ticks reach _timeOut, or after _timeOut/10
			// polls: for 2000 ms, at most 200 polls.
			while((Ticks-tt)<(_timeOut*10000) && (c*10)<_timeOut && !stop_) {
				Packet p2 = qin.getAnswerPacketById(r);
				if(p2!=null) {
					p = p2;
					break;
				}
				else {
					try {
						Thread.Sleep(10);
						c++;
					}
					catch(Exception e) {
						Log.error(e.Message+"\n"+e.StackTrace);
					}
				}

			}
			if(p!=null) {
				b+="\nNet:SendRequest:[OK]";
			}
			else {
				b+="\nNet:SendRequest:[ERROR] <"+((Ticks-tt)/10000)+" msec, count = "+c+">\n";
			}
			Log.debug(0,b);
			Log.debug(0,"sendAndWaitAnswer text="+(_text.Contains("\"passwd-hash\"") ? "(not written: it carries a passwd-hash)" : _text)+" time="+((Ticks-tt)/10000)+"msec, count = "+c);
			return(p);
		}

		/// <summary>
		/// Encodes the text as UTF-8 and delegates to the byte overload.
		/// </summary>
		public void sendAnswer(byte _packetId, PacketDataType _dataType, String _text) {
			lock(this) {
				try {
					this.sendAnswer(_packetId,_dataType,Encoding.UTF8.GetBytes(_text));
				}
				catch(Exception e) {
					Log.error(e.Message+"\n"+e.StackTrace);
					throw(new NetException(e.Message));
				}
			}
		}

		/// <summary>
		/// Builds an Answer carrying the caller's id. It is queued without setting eventOut, so the
		/// writer sends it at its next 100 ms wake-up.
		/// </summary>
		public void sendAnswer(byte _packetId, PacketDataType _dataType, Byte[] _b) {
			lock(this) {
				try {
					Packet p = null;
					if(_b!=null) {
						p = this.prepareForSend(PacketType.Answer,_dataType,_packetId,_b);
					}
					else {
						p = new Packet(new NetPacketHeader(PacketType.Answer,_dataType,_packetId,0),null);
						String sbg = p.header.type+" "+qout.size();
						Log.debug(10, "sendAnswer>"+sbg);
					}
					qout.add(p);
				}
				catch(Exception e) {
					Log.error(e.Message+"\n"+e.StackTrace);
					throw(new NetException("Write error"));
				}
			}
		}

		/// <summary>
		/// Same polling and timeout rules as sendAndWaitAnswer, but only waits for an Answer with
		/// id pid and sends nothing.
		/// </summary>
		public Packet getAnswerPacketById(int pid,int _timeOut) {
			Packet p = null;
			string b = "";
			b+="Net:getAnswerPacketById:["+pid+"]";
			var tt = Ticks;
			int c = 0;

			while((Ticks-tt)<(_timeOut*10000) && (c*10)<_timeOut && !stop_) {
				Packet p2 = qin.getAnswerPacketById(pid);
				if(p2!=null) {
					p = p2;
					break;
				}
				else {
					try {
						Thread.Sleep(10);
						c++;
					}
					catch(Exception e) {
						Log.error(e.Message+"\n"+e.StackTrace);
					}
				}

			}
			if(p!=null) {
				b+="\nNet:getAnswerPacketById:[OK]";
			}
			else {
				b+="\nNet:getAnswerPacketById:[ERROR] <"+((Ticks-tt)/10000)+" msec, count = "+c+">\n";
			}
			Log.debug(25,b);
			Log.debug(5,"getAnswerPacketById time="+((Ticks-tt)/10000)+"msec, count = "+c);
			return(p);
		}

	}


	/// <summary>
	/// Flags combine bitwise and travel in one header byte; only Compress changes how bodies are
	/// encoded here.
	/// </summary>
	[System.Flags]
	public enum PacketDataType : int {
		Text = 0,
		Compress = 1,
		Crypt = 2,
		UnknownError = 4
	}
	/// <summary>
	/// All values fit in the single type byte of the header.
	/// </summary>
	public enum PacketType : int {
		None = 0,
		Request = 10,
		Answer = 20,
		PingRequest = 100,
		PingAnswer = 101
	}

	public class NetPacketHeader {
		public static readonly int headerSize_bytes = 7;

		public readonly PacketType type;
		public readonly PacketDataType dataType;
		public readonly byte id;
		public readonly int size;

		public NetPacketHeader(PacketType _type,PacketDataType _dataType,byte _id,int _size) {
			this.type = _type;
			this.dataType = _dataType;
			this.id = _id;
			this.size = _size;
		}


		/// <summary>
		/// Two headers are equal when type, flags, id and size all match.
		/// </summary>
		public override Boolean Equals(Object _obj) {
			Boolean res = false;
			NetPacketHeader p = (NetPacketHeader)_obj;
			res = this.type == p.type && this.dataType == p.dataType && this.id == p.id && this.size == p.size;
			return(res);
		}

		public override int GetHashCode() {
			return (base.GetHashCode());
		}

		/// <summary>
		/// Byte 0 holds the type, byte 1 the flags, byte 2 the id, and bytes 3..6 the size from
		/// IntToBytes; parse reads them back with BytesToInt at offset 3.
		/// </summary>
		public byte[] getBytes() {
			byte[] res = new byte[NetPacketHeader.headerSize_bytes];
			res[0] = ((byte)type);
			res[1] = ((byte)dataType);
			res[2] = this.id;
			Array.Copy(cyvadex.core.math.Math.IntToBytes(size),0,res,3,4);
			return(res);
		}

		/// <summary>
		/// Returns null unless exactly 7 bytes are given; the type and flag bytes are cast without
		/// a range check.
		/// </summary>
		public static NetPacketHeader parse(byte[] _buf) {
			NetPacketHeader p = null;
			if(_buf!=null && _buf.Length == NetPacketHeader.headerSize_bytes) {
				p = new NetPacketHeader((PacketType)_buf[0],(PacketDataType)_buf[1],_buf[2],cyvadex.core.math.Math.BytesToInt(_buf,3));
			}
			return(p);
		}
	}

	public class Packet {
		public readonly NetPacketHeader header;
		public readonly byte[] data;

		public Packet(NetPacketHeader _header,byte[] _data) {
			this.header = _header;
			this.data = _data;

		}

		/// <summary>
		/// Decodes data as UTF-8; with null data the call throws inside the try, the error is
		/// logged and null is returned.
		/// </summary>
		public String getAsString() {
			String s = null;
			try {
				s = Encoding.UTF8.GetString(data,0,data.Length);
			}
			catch(Exception e) {
			Log.error(e.Message+"\n"+ e.StackTrace);
			}
			return(s);
		}

		/// <summary>
		/// Returns the header followed by the body; with null data it is just the 7 header bytes.
		/// </summary>
		public byte[] getBytes() {
			byte[] res = null;
			if(data!=null) {
				res = new byte[data.Length+NetPacketHeader.headerSize_bytes];
			}
			else {
				res = new byte[NetPacketHeader.headerSize_bytes];
			}
			Array.Copy(this.header.getBytes(),0,res,0,NetPacketHeader.headerSize_bytes);
			if(data!=null) {
				Array.Copy(data,0,res,NetPacketHeader.headerSize_bytes,data.Length);
			}
			return(res);
		}

		/// <summary>
		/// Returns a copy of the body, or null when the body is null or empty.
		/// </summary>
		public byte[] getDataBytes() {
			byte[] res = null;
			if(data!=null && data.Length!=0) {
				res = new byte[data.Length];
				Array.Copy(data,0,res,0,data.Length);
			}
			return(res);
		}

	}

	[Serializable()]
	public class NetException:Exception {
		public NetException(String _message):base(_message) { }
	}

	/// <summary>
	/// Net treats a read of 0 as a failed read, so implementations report closed, failed or
	/// timed-out reads that way.
	/// </summary>
	public interface ISocket {
		void                                 close();
		int 								 available();
		Boolean                              isClosed();
		Boolean                              isBound();
		void                                 flushOutput();
		void                                 setSoTimeout(int _timeout);
		int                                  read(Byte[] _buf,int _offset,int _size);
		void                                 write(Byte[] _buf,int _offset,int _size);
	}

	public class TcpSocket:ISocket {
		private readonly System.Net.Sockets.TcpClient tcp;

		public TcpSocket(System.Net.Sockets.TcpClient _tcp) {
			if(_tcp == null) throw new Exception("TcpSocket::TcpSocket:_tcp = NULL");
			this.tcp = _tcp;
		}
		public void close() {
			tcp.Close();
		}
		public int available() {
			return(tcp.Available);
		}
		public Boolean isClosed() {
			try {
				// Any missing part, a disconnected client or an exception counts as closed.
				if(tcp == null || tcp.Client == null || tcp.Connected==false) return(true);
				return(false);
			}
			catch {
				return(true);
			}
		}

		public Boolean isBound() {
			return(tcp.Client.IsBound);
		}
		public void flushOutput() {
			tcp.GetStream().Flush();
		}
		/// <summary>
		/// ReceiveTimeout 0 means receive waits without a time limit.
		/// </summary>
		public void setSoTimeout(int _timeout) {
			if(tcp!=null && tcp.Client!=null) tcp.Client.ReceiveTimeout = _timeout;
		}
		/// <summary>
		/// Returns 0 for a missing socket and for any exception, including a receive timeout, so
		/// callers cannot tell these from a closed peer.
		/// </summary>
		public int read(Byte[] _buf,int _offset,int _size) {
			if(tcp==null || tcp.Client==null) return(0);
			try {
				int n = tcp.Client.Receive(_buf,_offset,_size,System.Net.Sockets.SocketFlags.None);
				// nothing read without a time-out: the other end closed the link, so this one is closed too
				if(n==0 && _size>0) tcp.Client.Close();
				return(n);
			}
			catch(Exception) {
				return(0);
			}
		}
		public void write(Byte[] _buf,int _offset,int _size) {
			int l = tcp.Client.Send(_buf,_offset,_size,System.Net.Sockets.SocketFlags.None);
			// A partial send is raised as an exception instead of being retried.
			if(l!=_size) throw(new Exception("TcpSocket:write: send/size:"+l+"/"+_size));
		}
	}
}
