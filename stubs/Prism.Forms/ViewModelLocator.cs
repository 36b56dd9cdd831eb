// Stand-in for Prism.Forms (not available here): Prism.Mvvm.ViewModelLocator.AutowireViewModel, the
// attached property set to True on the app's XAML pages. Setting it to true on a page creates the
// page's view model through the container and makes it the page's BindingContext.
using Prism.Ioc;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null,
                propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable) => (bool?)bindable.GetValue(AutowireViewModelProperty);

        private static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool?)newValue == true && bindable is Page page)
                Autowire(page);
        }

        internal static void Autowire(Page page)
        {
            object viewModel = PrismContainer.Current.CreateViewModel(page);
            if (viewModel != null) page.BindingContext = viewModel;
        }
    }
}
