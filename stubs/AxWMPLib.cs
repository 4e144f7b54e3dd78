// Stand-in for the Windows Media Player ActiveX control (AxWMPLib, WMPLib), which this machine
// lacks. It decodes and shows nothing: it keeps the URL, the play state and a position that runs
// on with the clock while playing, and raises PositionChange on a seek as the real control does.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3
    }

    public interface IWMPControls
    {
        double currentPosition { get; set; }
        void play();
        void pause();
    }
}

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_PositionChangeEventHandler(object sender, _WMPOCXEvents_PositionChangeEvent e);
    public delegate void _WMPOCXEvents_DurationUnitChangeEventHandler(object sender, _WMPOCXEvents_DurationUnitChangeEvent e);

    public class _WMPOCXEvents_PositionChangeEvent
    {
        public double oldPosition;
        public double newPosition;

        public _WMPOCXEvents_PositionChangeEvent(double oldPosition, double newPosition)
        {
            this.oldPosition = oldPosition;
            this.newPosition = newPosition;
        }
    }

    public class _WMPOCXEvents_DurationUnitChangeEvent
    {
    }

    public class AxWindowsMediaPlayer : Control, ISupportInitialize, WMPLib.IWMPControls
    {
        private string url;
        private double position;
        private DateTime playingSince;
        private WMPLib.WMPPlayState state = WMPLib.WMPPlayState.wmppsUndefined;

        public event _WMPOCXEvents_PositionChangeEventHandler PositionChange;
        public event _WMPOCXEvents_DurationUnitChangeEventHandler DurationUnitChange;

        public AxHost.State OcxState { get; set; }

        public string URL
        {
            get { return url; }
            // Only stores the URL and marks the state stopped; the real control opens the media
            // and, with autoStart on by default, starts playing.
            set
            {
                url = value;
                position = 0;
                state = WMPLib.WMPPlayState.wmppsStopped;
            }
        }

        public WMPLib.WMPPlayState playState
        {
            get { return state; }
        }

        public WMPLib.IWMPControls Ctlcontrols
        {
            get { return this; }
        }

        double WMPLib.IWMPControls.currentPosition
        {
            get
            {
                // The position keeps growing with the clock with no end, whereas the real control
                // stops at the end of the media.
                if (state == WMPLib.WMPPlayState.wmppsPlaying)
                    return position + (DateTime.Now - playingSince).TotalSeconds;
                return position;
            }
            set
            {
                double old = Ctlcontrols.currentPosition;
                position = value;
                playingSince = DateTime.Now;
                if (PositionChange != null)
                    PositionChange(this, new _WMPOCXEvents_PositionChangeEvent(old, value));
            }
        }

        void WMPLib.IWMPControls.play()
        {
            if (state != WMPLib.WMPPlayState.wmppsPlaying)
            {
                playingSince = DateTime.Now;
                state = WMPLib.WMPPlayState.wmppsPlaying;
            }
        }

        void WMPLib.IWMPControls.pause()
        {
            position = Ctlcontrols.currentPosition;
            state = WMPLib.WMPPlayState.wmppsPaused;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
