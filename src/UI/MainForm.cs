using System;
using System.ComponentModel;
using System.Windows.Forms;
using BingPaper.Interfaces;
using Microsoft.Win32;

namespace BingPaper.UI {
    partial class MainForm : Form {
        Model _model;
        IAppCore _core;
        ILogger _logger;

        public MainForm(Model model, IAppCore core, ILogger logger) {
            InitializeComponent();

            _model = model;
            _core = core;
            _logger = logger;

            _model.LogAdded += OnLogAdded;
            _core.PropertyChanged += OnCorePropertyChanged;
            SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
            UpdateButtons();
        }

        protected override void OnFormClosed(FormClosedEventArgs e) {
            // SystemEvents is static and would keep a closed form alive.
            SystemEvents.UserPreferenceChanged -= OnUserPreferenceChanged;
            _core.PropertyChanged -= OnCorePropertyChanged;
            _model.LogAdded -= OnLogAdded;

            base.OnFormClosed(e);
        }

        /// <summary>
        /// The core logs and reports IsIdle from its timer thread; controls are only touched on
        /// the UI thread, through its queue, so that lines keep the order in which they came.
        /// </summary>
        void OnUIThread(Action action) {
            if (IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }

        void OnLogAdded(string msg) {
            OnUIThread(() => {
                lstLog.Items.Add(msg);
                lstLog.TopIndex = lstLog.Items.Count - 1;
            });
        }

        void OnCorePropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "IsIdle")
                OnUIThread(UpdateButtons);
        }

        void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e) {
            if (e.Category == UserPreferenceCategory.Desktop)
                _core.NotifyWallpaperChanged();
        }

        /// <summary>
        /// A busy core offers nothing until its run has ended.
        /// </summary>
        void UpdateButtons() {
            butRun.Enabled = _core.IsIdle && !_core.IsRunning;
            butStop.Enabled = _core.IsIdle && _core.IsRunning;
            butSetting.Enabled = _core.IsIdle;
        }

        void DoAction(Action action) {
            try {
                action();
            } catch (Exception ex) {
                _logger.LogError(ex.Message);
            }

            UpdateButtons();
        }

        void butRun_Click(object sender, EventArgs e) {
            DoAction(_core.Run);
        }

        void butStop_Click(object sender, EventArgs e) {
            DoAction(_core.Stop);
        }

        void butSetting_Click(object sender, EventArgs e) {
            DoAction(() => {
                using (var form = new SettingForm(_core.ConfigStorage.LoadConfig())) {
                    if (form.ShowDialog(this) != DialogResult.OK)
                        return;

                    _core.ConfigStorage.SaveConfig(form.Config);
                }

                _logger.LogMessage("Setting saved.");

                // A running core keeps the config it started with, so it restarts to apply the
                // new one.
                if (_core.IsRunning) {
                    _core.Stop();
                    _core.Run();
                }
            });
        }
    }
}
