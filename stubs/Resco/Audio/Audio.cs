// Stand-in for Resco.Audio (AudioRecorder, AudioPlayer, AudioState and the async event types),
// written from the callers in this repo. There is no sound device here: the recorder writes a
// real PCM WAV file with the parameters given, holding silence for the time recorded, and the
// player reads a WAV file's header and runs its position over the file's duration.
// The player posts its events through a hidden window (a Control) of the thread that plays, as a
// native player posts them to a window: Mono's WindowsFormsSynchronizationContext posts all to
// the thread that first made one (in the program the splash screen's, which has ended).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Resco.Audio
{
    /// <summary>State of a recorder or player.</summary>
    public enum AudioState
    {
        /// <summary>No file open.</summary>
        Closed,
        /// <summary>A file is open and nothing runs (also after playback reached the end).</summary>
        Paused,
        /// <summary>The player runs.</summary>
        Playing,
        /// <summary>The recorder runs.</summary>
        Recording
    }

    public delegate void AsynCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    public delegate void AsyncErrorEventHandler(object sender, AsyncErrorEventArgs e);

    /// <summary>An asynchronous operation ended; State is the state it left behind.</summary>
    public class AsyncCompletedEventArgs : EventArgs
    {
        internal AsyncCompletedEventArgs(AudioState state)
        {
            State = state;
        }

        public AudioState State { get; private set; }
    }

    /// <summary>Recording failed (the file could not be written).</summary>
    public class AsyncErrorEventArgs : EventArgs
    {
    }

    /// <summary>Records to a PCM WAV file: Open, Record, Close (which writes the recorded time).</summary>
    public class AudioRecorder : IDisposable
    {
        private readonly bool m_postEvents;
        private readonly SynchronizationContext m_context;
        private ushort m_bitsPerSample = 16;
        private ushort m_channels = 1;
        private uint m_samplesPerSecond = 11025;
        private FileStream m_file;
        private readonly Stopwatch m_clock = new Stopwatch();

        public event AsyncErrorEventHandler AsyncError;

        /// <param name="postEvents">Raise events on the creating thread's synchronization context.</param>
        public AudioRecorder(bool postEvents)
        {
            m_postEvents = postEvents;
            m_context = SynchronizationContext.Current;
        }

        public AudioState State { get; private set; }

        /// <summary>Milliseconds recorded so far.</summary>
        public int Length
        {
            get { return (int)m_clock.ElapsedMilliseconds; }
        }

        /// <summary>Format of the next recording; <paramref name="device"/> selects the input (there is one).</summary>
        public void SetRecordParameters(ushort bitsPerSample, byte channels, uint samplesPerSecond, byte device)
        {
            if (bitsPerSample != 8 && bitsPerSample != 16)
                throw new ArgumentOutOfRangeException("bitsPerSample", "8 or 16 bits per sample");
            if (channels < 1 || samplesPerSecond < 1)
                throw new ArgumentOutOfRangeException(channels < 1 ? "channels" : "samplesPerSecond");
            m_bitsPerSample = bitsPerSample;
            m_channels = channels;
            m_samplesPerSecond = samplesPerSecond;
        }

        /// <summary>Creates the output file (overwriting it).</summary>
        public void Open(string fileName)
        {
            Close();
            m_file = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            WaveFile.WriteHeader(m_file, m_bitsPerSample, m_channels, m_samplesPerSecond, 0);
            m_clock.Reset();
            State = AudioState.Paused;
        }

        public void Record()
        {
            if (m_file == null)
                throw new InvalidOperationException("No file is open.");
            m_clock.Start();
            State = AudioState.Recording;
        }

        /// <summary>Writes the recorded time as silence, completes the header and closes the file.</summary>
        public void Close()
        {
            if (m_file == null)
                return;
            m_clock.Stop();
            FileStream file = m_file;
            m_file = null;
            State = AudioState.Closed;
            bool failed = false;
            try
            {
                int blockAlign = m_channels * m_bitsPerSample / 8;
                long samples = (long)m_samplesPerSecond * m_clock.ElapsedMilliseconds / 1000;
                long dataBytes = samples * blockAlign;
                // Silence is the middle value: 0x80 for unsigned 8-bit samples, 0 for 16-bit.
                var chunk = new byte[64 * 1024 - (64 * 1024) % blockAlign];
                if (m_bitsPerSample == 8)
                    for (int i = 0; i < chunk.Length; i++) chunk[i] = 0x80;
                for (long left = dataBytes; left > 0; left -= chunk.Length)
                    file.Write(chunk, 0, (int)Math.Min(left, chunk.Length));
                file.Position = 0;
                WaveFile.WriteHeader(file, m_bitsPerSample, m_channels, m_samplesPerSecond, (uint)dataBytes);
            }
            catch (IOException)
            {
                failed = true;
            }
            finally
            {
                file.Dispose();
            }
            if (failed)
                Raise(() => { if (AsyncError != null) AsyncError(this, new AsyncErrorEventArgs()); });
        }

        public void Dispose()
        {
            Close();
        }

        private void Raise(Action action)
        {
            if (m_postEvents && m_context != null)
                m_context.Post(_ => action(), null);
            else
                action();
        }
    }

    /// <summary>Plays a PCM WAV file: Open, Play; at the end State becomes Paused and AsyncCompleted is raised.</summary>
    public class AudioPlayer : IDisposable
    {
        private readonly bool m_postEvents;
        private readonly object m_lock = new object();
        private Control m_window;
        private System.Threading.Timer m_timer;
        private readonly Stopwatch m_clock = new Stopwatch();
        private int m_durationMs;
        private int m_startMs;
        private int m_run;
        private AudioState m_state;

        public event AsynCompletedEventHandler AsyncCompleted;

        /// <param name="postEvents">Raise events on the thread that calls Play (through its message loop).</param>
        public AudioPlayer(bool postEvents)
        {
            m_postEvents = postEvents;
        }

        public AudioState State
        {
            get { lock (m_lock) return m_state; }
        }

        /// <summary>Milliseconds played.</summary>
        public int Position
        {
            get
            {
                lock (m_lock)
                    return m_state == AudioState.Playing ? Math.Min(m_durationMs, m_startMs + (int)m_clock.ElapsedMilliseconds) : m_startMs;
            }
        }

        /// <summary>Opens a WAV file and reads its length from the header.</summary>
        public void Open(string fileName)
        {
            Close();
            int duration = WaveFile.ReadDurationMs(fileName);
            lock (m_lock)
            {
                m_durationMs = duration;
                m_startMs = 0;
                m_state = AudioState.Paused;
            }
        }

        public void Play()
        {
            lock (m_lock)
            {
                if (m_state == AudioState.Closed)
                    throw new InvalidOperationException("No file is open.");
                if (m_state == AudioState.Playing)
                    return;
                if (m_startMs >= m_durationMs)
                    m_startMs = 0;
                if (m_postEvents && m_window == null)
                {
                    m_window = new Control();
                    m_window.CreateControl();
                }
                m_state = AudioState.Playing;
                int run = ++m_run;
                m_clock.Restart();
                m_timer = new System.Threading.Timer(_ => Tick(run), null, 50, 50);
            }
        }

        public void Close()
        {
            lock (m_lock)
            {
                StopTimer();
                m_run++;
                m_state = AudioState.Closed;
                m_startMs = 0;
            }
        }

        public void Dispose()
        {
            Close();
            if (m_window != null)
                m_window.Dispose();
        }

        private void StopTimer()
        {
            m_clock.Stop();
            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
        }

        private void Tick(int run)
        {
            MethodInvoker raise = () =>
            {
                lock (m_lock)
                    if (run != m_run) return; // closed or restarted meanwhile
                if (AsyncCompleted != null)
                    AsyncCompleted(this, new AsyncCompletedEventArgs(AudioState.Paused));
            };
            lock (m_lock)
            {
                if (run != m_run || m_state != AudioState.Playing || m_clock.ElapsedMilliseconds + m_startMs < m_durationMs)
                    return;
                StopTimer();
                m_startMs = m_durationMs;
                m_state = AudioState.Paused;
                // Posted under the lock, so Dispose (after Close) never meets a posting tick.
                if (m_postEvents)
                {
                    m_window.BeginInvoke(raise);
                    return;
                }
            }
            raise();
        }
    }

    /// <summary>RIFF/WAVE (PCM) header writing and reading.</summary>
    internal static class WaveFile
    {
        public static void WriteHeader(Stream stream, ushort bitsPerSample, ushort channels, uint samplesPerSecond, uint dataBytes)
        {
            var w = new BinaryWriter(stream, Encoding.ASCII);
            ushort blockAlign = (ushort)(channels * bitsPerSample / 8);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            w.Write(36 + dataBytes);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16u);
            w.Write((ushort)1); // PCM
            w.Write(channels);
            w.Write(samplesPerSecond);
            w.Write(samplesPerSecond * blockAlign);
            w.Write(blockAlign);
            w.Write(bitsPerSample);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(dataBytes);
            w.Flush();
        }

        /// <summary>Duration of the data chunk in milliseconds.</summary>
        public static int ReadDurationMs(string fileName)
        {
            using (var r = new BinaryReader(File.OpenRead(fileName), Encoding.ASCII))
            {
                if (new string(r.ReadChars(4)) != "RIFF")
                    throw new InvalidDataException("Not a RIFF file: " + fileName);
                r.ReadUInt32();
                if (new string(r.ReadChars(4)) != "WAVE")
                    throw new InvalidDataException("Not a WAVE file: " + fileName);
                uint byteRate = 0;
                while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                {
                    string id = new string(r.ReadChars(4));
                    uint size = r.ReadUInt32();
                    long next = r.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        r.ReadUInt16(); // format tag
                        r.ReadUInt16(); // channels
                        r.ReadUInt32(); // samples per second
                        byteRate = r.ReadUInt32();
                    }
                    else if (id == "data")
                    {
                        if (byteRate == 0)
                            throw new InvalidDataException("No format before the data: " + fileName);
                        long bytes = Math.Min(size, r.BaseStream.Length - r.BaseStream.Position);
                        return (int)(bytes * 1000 / byteRate);
                    }
                    r.BaseStream.Position = next;
                }
                throw new InvalidDataException("No data chunk: " + fileName);
            }
        }
    }
}
