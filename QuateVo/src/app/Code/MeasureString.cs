/*
 * Measures how large a block of text will be when word-wrapped inside a given rectangle. It uses
 * the native DrawText call from the coredll library with the DT_CALCRECT flag, so it computes the
 * size without drawing anything. The Control overload creates a Graphics and passes it to the
 * Graphics overload, which does the work. The native font is selected into the device context, the
 * text is measured, and then the old font is put back before the handles are released.
 */
using System;
using System.Runtime.InteropServices;

namespace com.ralletro.sw.elmelin.app.Code
{
    public class MeasureString
    {
       
           /// <summary>
           /// The fields must stay in the order left, top, right, bottom. C# structs use sequential
           /// layout by default, so this matches the native RECT that DrawText reads and writes
           /// through its ref parameter.
           /// </summary>
           public struct RECT
              {
                  public int left;
                  public int top;
                  public int right;
                  public int bottom;
                }

           /// <summary>
           /// DT_CALCRECT makes DrawText only compute the text's bounding rectangle and write it
           /// back into the RECT. DT_WORDBREAK wraps lines at the rectangle's right edge.
           /// </summary>
           public static int DT_CALCRECT = 0x00000400;
           public static int DT_WORDBREAK = 0x00000010;

           [DllImport("coredll")]
           public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

           [DllImport("coredll")]
           public static extern bool DeleteObject(IntPtr hObject);

           [DllImport("coredll.dll", EntryPoint = "DrawText")]
           public static extern int DrawText(IntPtr hdc, string lpStr,
                       int nCount, ref RECT lpRect, int wFormat);

           /// <summary>
           /// Measures on a Graphics of the control, which is disposed afterwards.
           /// </summary>
           public static System.Drawing.Size MeasureStringEx(System.Windows.Forms.Control control,
                                         string text,
                                         System.Drawing.Font font,
                                         System.Drawing.Rectangle rect)
           {
               using (System.Drawing.Graphics gr = control.CreateGraphics())
               {
                   return MeasureStringEx(gr, text, font, rect);
               }
           }

           public static System.Drawing.Size MeasureStringEx(System.Drawing.Graphics gr, 
                                         string text, 
                                         System.Drawing.Font font,
                                         System.Drawing.Rectangle rect)
           {
               // The incoming right edge sets the wrap width. DrawText then moves right in to the
               // widest line and moves bottom down to cover all the lines.
               RECT crect = new RECT();
               crect.left = rect.Left;
               crect.right = rect.Right;
               crect.bottom = rect.Bottom;
               crect.top = rect.Top;
               System.IntPtr hFont;
               System.IntPtr hFontOld;
               System.IntPtr hdc;
               // ToHfont creates a new GDI handle each call; it is deleted once it is deselected.
               hFont = font.ToHfont(); //Handle that refers to Font
               hdc = gr.GetHdc();
               // The font has to be selected before DrawText, or the text is measured with
               // whatever font the device context already holds.
               hFontOld = SelectObject(hdc, hFont);
               int vformat = MeasureString.DT_CALCRECT | MeasureString.DT_WORDBREAK;
               DrawText(hdc, text, text.Length, ref crect, vformat);
               // The previous font is restored first, so hFont is no longer selected when
               // DeleteObject frees it.
               SelectObject(hdc, hFontOld);
               DeleteObject(hFont);
               gr.ReleaseHdc(hdc);
               //Return the measured width/height
               return new System.Drawing.Size(crect.right - crect.left, crect.bottom - crect.top);
           }

        
    }
}
