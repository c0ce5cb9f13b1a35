/*
 * Sets up Caliburn.Micro for the updater UI. A SimpleContainer holds one window manager, one event
 * aggregator and one shared MainViewModel, and the bootstrapper's lookups are routed to that
 * container. Program uses it in one of two ways: it calls Start and then GetMainViewModel to feed
 * progress into the shown window, or it calls ShowEula to show the agreement as a modal dialog and
 * get its result.
 */
using Caliburn.Micro;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;

namespace GaldaVex
{
    class Bootstrapper: BootstrapperBase
    {
        SimpleContainer _container =  new SimpleContainer();
        MainViewModel _mainViewModel = new MainViewModel();

        /// <summary>
        /// Passing false keeps the bootstrapper from hooking the WPF Application's startup, so
        /// Program drives it by calling Start or ShowEula itself.
        /// </summary>
        public Bootstrapper() : base(false)
        {
            Initialize();
        }

        protected override void Configure()
        {
            _container.Singleton<IWindowManager, WindowManager>();
            _container.Singleton<IEventAggregator, EventAggregator>();

            // Registering the field's instance makes the root window show the same object that
            // GetMainViewModel returns.
            _container.RegisterInstance(typeof(MainViewModel), "MainViewModel", _mainViewModel);
            _container.RegisterPerRequest(typeof(EulaViewModel), "EulaViewModel", typeof(EulaViewModel));
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            DisplayRootViewFor<MainViewModel>();

        }

        protected override object GetInstance(System.Type serviceType, string key)
        {
            return _container.GetInstance(serviceType, key);
        }

        protected override IEnumerable<object> GetAllInstances(System.Type serviceType)
        {
            return _container.GetAllInstances(serviceType);
        }

        protected override void BuildUp(object instance)
        {
            _container.BuildUp(instance);
        }

        public void Start()
        {
            DisplayRootViewFor<MainViewModel>();
        }

        public bool? ShowEula()
        {
            var wm = GetWindowManager();
            var eulaViewModel = new EulaViewModel();

            // The relative path is resolved against the current directory, and a missing file
            // throws, which the caller sees as a failure.
            var eulaDoc = System.IO.File.ReadAllText("UserAgreement.rtf");
            eulaViewModel.DocumentXaml = eulaDoc;
            return wm.ShowDialog(eulaViewModel);
        }

        private IWindowManager GetWindowManager()
        {
            // Configure registers exactly one window manager, so First finds it.
            return _container.GetAllInstances<IWindowManager>().First();
        }

        public MainViewModel GetMainViewModel()
        {
            return _mainViewModel;
        }

    }
}
