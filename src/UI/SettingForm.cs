/*
 * Edits a copy of a Config through the nested SettingModel and never writes to the Config it is
 * given. The constructor copies the settings into the model, fills the three drop-down lists and
 * binds each control two-way to a model property with OnPropertyChanged updates, so every edit
 * reaches the model at once. Errors are never stored: each time they are needed, the model builds
 * a fresh Config from its current values and runs Validate on it. The error icons, the check on
 * closing and the Config property therefore all see the same state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using BingPaper.Interfaces;
using BingPaper.Util;

namespace BingPaper.UI {
    partial class SettingForm : Form {
        SettingModel _model;

        public SettingForm(Config config) {
            InitializeComponent();

            _model = new SettingModel(config);

            lstPriodType.DisplayMember = "Text";
            lstPriodType.ValueMember = "Value";
            // PeriodTypeList is a lazy iterator, and a ComboBox DataSource must be a list, so it
            // is materialised here.
            lstPriodType.DataSource = _model.PeriodTypeList.ToList();
            // SelectedValue is the int Value of the chosen TextIntItem, which is what PeriodType
            // holds.
            lstPriodType.DataBindings.Add("SelectedValue", _model, "PeriodType", false, DataSourceUpdateMode.OnPropertyChanged);
            txtPriod.DataBindings.Add("Text", _model, "Period", false, DataSourceUpdateMode.OnPropertyChanged);
            chkPreventBlackScreen.DataBindings.Add("Checked", _model, "PreventBlackScreen", false, DataSourceUpdateMode.OnPropertyChanged);

            lstCountry.DisplayMember = "Name";
            lstCountry.ValueMember = "Code";
            // Each enumeration of BingCountries reads the resource again; ToList reads it once for
            // the list.
            lstCountry.DataSource = CountryListProvider.BingCountries.ToList();
            lstCountry.DataBindings.Add("SelectedValue", _model, "Country", false, DataSourceUpdateMode.OnPropertyChanged);
            // EnableCountryList is the inverse of RandomCountry, and the model raises both
            // notifications, so ticking Random Country disables this list at once.
            lstCountry.DataBindings.Add("Enabled", _model, "EnableCountryList", false, DataSourceUpdateMode.OnPropertyChanged);
            chkRandomCountry.DataBindings.Add("Checked", _model, "RandomCountry", false, DataSourceUpdateMode.OnPropertyChanged);

            // Value is each name's position, so WallpaperStyle stores an index into
            // WallPaperStyleListProvider's tables, e.g. "Fit" gives 2.
            lstWpStyle.DataSource = WallPaperStyleListProvider.StyleNameValues.Select(x => new TextIntItem { Text = x.Key, Value = x.Value}).ToList();
            lstWpStyle.DisplayMember = "Text";
            lstWpStyle.ValueMember = "Value";
            lstWpStyle.DataBindings.Add("SelectedValue", _model, "WallpaperStyle", false, DataSourceUpdateMode.OnPropertyChanged);
            chkAutoGlassColor.DataBindings.Add("Checked", _model, "AutoWindowColor", false, DataSourceUpdateMode.OnPropertyChanged);

            errProvider.DataSource = _model;
            // Mono's ErrorProvider keeps DataSource without reading it, so the errors are also
            // set on the fields whenever the model changes.
            _model.PropertyChanged += (sender, e) => ShowErrors();
            // Shows the errors of the loaded config before any edit.
            ShowErrors();
        }

        /// <summary>
        /// Only these three controls get error icons. An empty string from the model's indexer
        /// clears an icon.
        /// </summary>
        void ShowErrors() {
            errProvider.SetError(lstPriodType, _model["PeriodType"]);
            errProvider.SetError(txtPriod, _model["Period"]);
            errProvider.SetError(lstWpStyle, _model["WallpaperStyle"]);
        }

        /// <summary>
        /// Each read builds a new Config from the model's current values.
        /// </summary>
        public Config Config { get { return _model.CreateConfig(); } }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);

            // With OK, any validation error keeps the dialog open so the icons stay visible.
            // Cancel and the close box skip this check.
            if (DialogResult == DialogResult.OK && _model.CreateConfig().Validate().Any())
                e.Cancel = true;
        }

        /// <summary>
        /// Holds the values being edited. IDataErrorInfo supplies the error lookup and
        /// INotifyPropertyChanged drives the bindings.
        /// </summary>
        class SettingModel : IDataErrorInfo, INotifyPropertyChanged {
            int _periodType;
            string _period;
            bool _preventBlackScreen;
            bool _randomCountry;
            string _country;
            int _wallpaperStyle;
            bool _autoWindowColor;

            /// <summary>
            /// Property names differ from Config's own, e.g. PreventBlackWallpaper becomes
            /// PreventBlackScreen and CountryCode becomes Country.
            /// </summary>
            public SettingModel(Config config) {
                _periodType = config.PeriodType;
                _period = config.Period;
                _preventBlackScreen = config.PreventBlackWallpaper;
                _country = config.CountryCode;
                _randomCountry = config.RandomCountryCode;
                _wallpaperStyle = config.WallPaperStyle;
                _autoWindowColor = config.AutoWindowColor;
            }

            public bool AutoWindowColor { 
                get { return _autoWindowColor; }
                set {
                    // Raising only on a real change stops a binding's push and the model's
                    // notification from feeding each other.
                    if (_autoWindowColor != value) {
                        _autoWindowColor = value;
                        RaisePropertyChange(() => AutoWindowColor);
                    }
                }
            }

            public int WallpaperStyle {
                get { return _wallpaperStyle; }
                set {
                    if (_wallpaperStyle != value) {
                        _wallpaperStyle = value;
                        RaisePropertyChange(() => WallpaperStyle);
                    }
                }
            }

            /// <summary>
            /// Derived from _randomCountry and has no setter, so RandomCountry's setter raises its
            /// change.
            /// </summary>
            public bool EnableCountryList { get { return !_randomCountry; } }

            public bool RandomCountry { 
                get { return _randomCountry; }
                set {
                    if (_randomCountry != value) {
                        _randomCountry = value;
                        RaisePropertyChange(() => RandomCountry);
                        RaisePropertyChange(() => EnableCountryList);
                    }
                }
            }

            public string Country { 
                get { return _country; }
                set {
                    // The static string.Equals treats two nulls as equal and does not throw when
                    // _country is null.
                    if (!string.Equals(_country, value)) {
                        _country = value;
                        RaisePropertyChange(() => Country);
                    }
                }
            }

            public int PeriodType {
                get { return _periodType; }
                set {
                    if(_periodType != value) {
                        _periodType = value;
                        RaisePropertyChange(() => PeriodType);
                    }
                }
            }

            public string Period {
                get { return _period; }
                set {
                    if (!string.Equals(_period, value)) {
                        _period = value;
                        RaisePropertyChange(() => Period);
                    }
                }
            }

            public bool PreventBlackScreen {
                get { return _preventBlackScreen; }
                set {
                    if (_preventBlackScreen != value) {
                        _preventBlackScreen = value;
                        RaisePropertyChange(() => PreventBlackScreen);
                    }
                }
            }

            /// <summary>
            /// Runs the whole validation on each call and returns the first message whose key
            /// equals the property name. For example, if Validate yields only a "Period" entry,
            /// this["Period"] returns that message and this["PeriodType"] returns an empty string.
            /// </summary>
            public string this[string item] {
                get {
                    var errs = CreateConfig().Validate().Where(x => string.Equals(x.Key, item)).Select(x => x.Value);

                    if (errs.Any()) {
                        return errs.First();
                    }

                    return string.Empty;
                }
            }

            /// <summary>
            /// Returns the first message of any key, or an empty string when validation finds
            /// nothing.
            /// </summary>
            public string Error {
                get {
                    var errs = CreateConfig().Validate();

                    if (errs.Any())
                        return errs.First().Value;

                    return string.Empty;
                }
            }

            /// <summary>
            /// Returns a new object each call, so callers never share state with the model.
            /// </summary>
            public Config CreateConfig() {
                return new Config {
                    PeriodType = PeriodType,
                    Period = Period,
                    PreventBlackWallpaper = PreventBlackScreen,
                    CountryCode = Country,
                    RandomCountryCode = RandomCountry,
                    WallPaperStyle = WallpaperStyle,
                    AutoWindowColor = AutoWindowColor
                };
            }

            /// <summary>
            /// Only two choices, valued by Config's period constants.
            /// </summary>
            public IEnumerable<TextIntItem> PeriodTypeList{ 
                get {
                    yield return new TextIntItem {
                        Text = "Minute", Value = Config.PERIOD_MINUTE
                    };

                    yield return new TextIntItem {
                        Text = "Time", Value = Config.PERIOD_TIME
                    };
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(PropertyChangedEventArgs e) {
                // A local copy keeps the null check and the call on the same delegate even if a
                // handler is removed in between.
                var l = PropertyChanged;

                if (l != null)
                    l(this, e);
            }

            /// <summary>
            /// Takes the property name from the lambda, so () =&gt; Period sends "Period", which
            /// matches the binding strings. The lambda must be a plain member access, or body is
            /// null.
            /// </summary>
            void RaisePropertyChange<T>(Expression<System.Func<T>> express) {
                var body = express.Body as MemberExpression;

                OnPropertyChanged(new PropertyChangedEventArgs(body.Member.Name));
            }
        }

        /// <summary>
        /// Display text and int value pair used for the combo box items.
        /// </summary>
        class TextIntItem {
            public string Text { get; set; }
            public int Value { get; set; }
        }
    }
}
