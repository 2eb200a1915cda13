/*
 * Holds a GlobalDynamicRouting model for binding and declares a native cdecl SDK function that
 * takes one byte flag and returns an Int32 status.
 */
using PeldaLor.Models;
using PeldaLor.Utilities;
using System;
using System.Runtime.InteropServices;

using System.IO.Ports;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace PeldaLor.ViewModels
{
    class GlobalDynamicRoutingVM : ViewModelBase
    {
        [DllImport("PeldaLor_SDK6620.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 privevio_rt_enable(byte rtEnable);//Enable RT/RT-Lite
        public GlobalDynamicRouting globalDynamicRouting { get; set; }
    }
}
