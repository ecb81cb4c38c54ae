/*
 * Holds a bar graph's bar width and three margins as WPF dependency properties, so they can be
 * bound or styled, and also reports their changes through INotifyPropertyChanged. The static
 * constructor registers each property with a default taken from Constants and with one shared
 * change callback. That callback turns every effective value change into a PropertyChanged event
 * named after the registered property.
 */
using System.ComponentModel;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    public class BarGraphBarInfo : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty BarWidthProperty;
        public static readonly DependencyProperty BarMarginProperty;
        public static readonly DependencyProperty SeriesMarginProperty;
        public static readonly DependencyProperty LineAreaMarginProperty;

        public BarGraphBarInfo() { }

        public BarGraphBarInfo(
            double barWidth,
            Thickness barMargin,
            Thickness seriesMargin,
            Thickness lineAreaMargin)
        {
            // Each assignment goes through SetValue, but no handler can be attached yet, so no
            // PropertyChanged event reaches anyone here. A value equal to the registered default
            // is not a change, so it does not trigger the callback.
            this.BarWidth = barWidth;
            this.BarMargin = barMargin;
            this.SeriesMargin = seriesMargin;
            this.LineAreaMargin = lineAreaMargin;
        }

        /// <summary>
        /// Each registered name must match its CLR property name, because the callback raises
        /// PropertyChanged with e.Property.Name and bindings look up properties by that name.
        /// </summary>
        static BarGraphBarInfo()
        {
            var widthMetadata = new PropertyMetadata(
                Constants.DefaultBarWidth,
                new PropertyChangedCallback(
                    OnDependencyPropertyChanged));
            BarWidthProperty = DependencyProperty.Register(
                "BarWidth",
                typeof(double),
                typeof(BarGraphBarInfo),
                widthMetadata);
            var barMarginMetadata = new PropertyMetadata(
                Constants.DefaultBarMargin,
                new PropertyChangedCallback(
                    OnDependencyPropertyChanged));
            BarMarginProperty = DependencyProperty.Register(
                "BarMargin",
                typeof(Thickness),
                typeof(BarGraphBarInfo),
                barMarginMetadata);
            var seriesMarginMetadata = new PropertyMetadata(
                Constants.DefaultBarSeriesMargin,
                new PropertyChangedCallback(
                    OnDependencyPropertyChanged));
            SeriesMarginProperty = DependencyProperty.Register(
                "SeriesMargin",
                typeof(Thickness),
                typeof(BarGraphBarInfo),
                seriesMarginMetadata);
            var lineAreaMarginMetadata = new PropertyMetadata(
                Constants.DefaultBarLineAreaMargin,
                new PropertyChangedCallback(
                    OnDependencyPropertyChanged));
            LineAreaMarginProperty = DependencyProperty.Register(
                "LineAreaMargin",
                typeof(Thickness),
                typeof(BarGraphBarInfo),
                lineAreaMarginMetadata);
        }

        private static void OnDependencyPropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // The callback receives a DependencyObject, so the cast yields null for any other type
            // and the event is skipped.
            var change = (d as BarGraphBarInfo);
            // With no subscribers the event field is null, and invoking it would throw.
            if (change != null && change.PropertyChanged != null)
            {
                change.PropertyChanged(
                    change,
                    new PropertyChangedEventArgs(e.Property.Name));
            }
        }

        /// <summary>
        /// Bindings, styles and animations call SetValue directly and skip this setter, so any
        /// extra logic belongs in the change callback, not here.
        /// </summary>
        public double BarWidth
        {
            get { return (double)GetValue(BarWidthProperty); }
            set { SetValue(BarWidthProperty, value); }
        }

        public Thickness BarMargin
        {
            get { return (Thickness)GetValue(BarMarginProperty); }
            set { SetValue(BarMarginProperty, value); }
        }

        public Thickness SeriesMargin
        {
            get { return (Thickness)GetValue(SeriesMarginProperty); }
            set { SetValue(SeriesMarginProperty, value); }
        }

        public Thickness LineAreaMargin
        {
            get { return (Thickness)GetValue(LineAreaMarginProperty); }
            set { SetValue(LineAreaMarginProperty, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
