/*
 * Hosts the pages of one exam form as a single user control, creates them and wires their controls
 * together. Edits to biometry fields and checkboxes all run one recompute that derives a due date
 * from the exam date and refreshes the norm indicators. Some single fields also refresh their own
 * norm drawing. A change in fetus count pushes a multiple-pregnancy flag to the pages and trims
 * extra items from two selectors. ConnectData binds the selectors to lists in the data module,
 * then sets that flag from the number of fetuses loaded.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Lormebex.Common;

namespace Lormebex.Ciaza.Ciaza15
{
    /// <summary>
    /// Summary description for Ciaza15Control.
    /// </summary>
    public class Ciaza15Control : System.Windows.Forms.UserControl, IAbstractControl, IDataControl
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// The pages are created in the constructor before any handler is attached, since every
        /// subscription below reaches into their child controls.
        /// </summary>
        public Page2 Page2;
        public Page2b Page2b;
        public Page3 Page3;
        public Page1 Page1;
        public Page5 Page5;
        public Page6 Page6;

        /// <summary>
        /// Its tytul supplies the last entry of GetNames, so the tab label comes from the page
        /// itself.
        /// </summary>
        public PageSuma PageSuma;


        public Ciaza15Control()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Page1 = new Page1();
            Page2 = new Page2();
            Page2b = new Page2b();
            Page3 = new Page3();
            Page5 = new Page5();
            Page6 = new Page6();
            PageSuma = new PageSuma();

            // Switching the pregnancy number restores the dates and date type stored for that
            // number.
            Page1.CiazaNumerChanged +=new CiazaNumerChanged(Page1_CiazaNumerChanged);



            // Each cervix-length edit replots the single point on the risk chart in Page6.
            Page3.DlugoscSzyjki.TextChanged+=new EventHandler(DlugoscSzyjki_TextChanged);

            Page1.PlodIloscChanged+=new PlodIloscChanged(Page1_PlodIloscChanged);
            // Page1.Weeks feeds the CRL norm, so this edit also runs the full recompute.
            Page1.WiekCiazowy.TextChanged+=new EventHandler(CRL_TextChanged);



            Page2b.ASP.TextChanged +=new EventHandler(ASP_TextChanged);
            Page2b.DVPIV.TextChanged+= new EventHandler(DVPIV_TextChanged);
            // BPD is subscribed twice, here and again below. Handlers run in subscription order,
            // so the BPD norm updates before the CRL recompute.
            Page2.BPD.TextChanged += new EventHandler(BPD_TextChanged);


            // Every one of these checkboxes runs the same recompute as a measurement edit, so the
            // due date and norms follow what is checked.
            Page2.checkBox1.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.w5checkBox.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox2.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox5.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox6.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox7.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox8.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox9.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox14.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox17.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox4.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox18.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox19.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox20.CheckedChanged +=new EventHandler(CRL_TextChanged);
            Page2.checkBox22.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox23.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox24.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox25.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox26.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox27.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox28.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox29.CheckedChanged += new EventHandler(CRL_TextChanged);
            Page2.checkBox30.CheckedChanged += new EventHandler(CRL_TextChanged);

            Page2b.ASPNieobecneRadio.CheckedChanged += new EventHandler(ASPNieobecneRadio_CheckedChanged);


            Page2.HC.TextChanged +=new EventHandler(CRL_TextChanged);
            Page2.AC.TextChanged +=new EventHandler(CRL_TextChanged);
            Page2.FL.TextChanged +=new EventHandler(CRL_TextChanged);
            Page2.CRL.TextChanged +=new EventHandler(CRL_TextChanged);
            Page2.BPD.TextChanged +=new EventHandler(CRL_TextChanged);


     
            // Links the four fetus selectors in a ring: Page2, Page2b, the Page3 flow selector,
            // Page5, and back to Page2. Each one has a successor, and the chain closes on itself.
            Page2.PlodSelector.NextSelector = Page2b.PlodSelector;
            Page2b.PlodSelector.NextSelector = Page3.PrzeplywyPlodu.PrzeplywySelector;
            Page3.PrzeplywyPlodu.PrzeplywySelector.NextSelector = Page5.Zarodek2Selector;
            Page5.Zarodek2Selector.NextSelector = Page2.PlodSelector;


            Page1.groupBoxOpcjeBadania.Visible = true;

        }



        private void BPD_TextChanged(object sender, EventArgs e)
        {
            // The BPD norm is looked up from CRL, so it depends on CRL being entered first. BPD
            // edits also re-run CRL_TextChanged through the handler subscribed in the constructor.
            GA_Mean_5_95 BPDNorma = Printing.FunHelp.ObliczBPD_NEW2014_for_Norm(Page2.CRL.DoubleValue);
            Printing.FunHelp.updateBPDNorm(Page2.BPD.DoubleValue, BPDNorma, Page2.normDrawBPD);

        }

        private void DVPIV_TextChanged(object sender, EventArgs e)
        {
            Printing.FunHelp.updateDVPIVNorm(Page2.CRL.DoubleValue, Page2b.DVPIV.DoubleValue, Page2b.normDrawDVPIV);
            // The DVPIV indicator shows only while checkBoxPZyla is checked, whatever the update
            // above drew.
            Page2b.normDrawDVPIV.Visible = Page2b.checkBoxPZyla.Checked;
        }

        private void ASP_TextChanged(object sender, EventArgs e)
        {
            // FHR is judged against a norm keyed by CRL, so the CRL recompute repeats this call.
            Printing.FunHelp.updateFHRNorm(Page2.CRL.DoubleValue, Page2b.ASP.DoubleValue, Page2b.normDrawFHR);
        }


   
        private void ASPNieobecneRadio_CheckedChanged(object sender, EventArgs e)
        {
            // When the absent option is chosen, fetal movements are forced to not visible and the
            // group is locked. Clearing the option re-enables the group but leaves
            // RuchyNiewidoczne checked.
            if (Page2b.ASPNieobecneRadio.Checked)
            {
                Page2.RuchyNiewidoczne.Checked = true;
                Page2.RuchyPloduGroup.Enabled = false;
            }
            else
            {
                Page2.RuchyPloduGroup.Enabled = true;
            }
        }



        private void Page1_PlodIloscChanged(Page1 page1)
        {
            bool ciazaMnoga = page1.checkBoxCiazaMnoga.Checked;
            
            Page1_setMultiplikators(ciazaMnoga);
        }

        /// <summary>
        /// Used both by the fetus-count event and by ConnectData. The flag goes to four pages. For
        /// a single pregnancy, the flow selector and Zarodek2Selector are cut down to one item. The
        /// Page2 and Page2b selectors are not trimmed here.
        /// </summary>
        public void Page1_setMultiplikators(bool ciazaMnoga)
        {
            ItemSelector itemSelector = Page3.PrzeplywyPlodu.PrzeplywySelector;
            Page3.CiazaMnoga = ciazaMnoga;
            Page2.CiazaMnoga = ciazaMnoga;
            Page2b.CiazaMnoga = ciazaMnoga;
            Page5.CiazaMnoga = ciazaMnoga;

            // Each pass selects the last item and removes it, so the loop relies on
            // MinusButton_Click lowering MaxItems. Example: MaxItems 3 removes item 3, then item
            // 2, then stops at 1. With ciazaMnoga true, no items are removed.
            while (itemSelector.MaxItems > 1 && !ciazaMnoga)
            {
                itemSelector.CurrentItem = itemSelector.MaxItems;
                itemSelector.MinusButton_Click(null, null);
            }

            itemSelector = Page5.Zarodek2Selector;
            while (itemSelector.MaxItems > 1 && !ciazaMnoga)
            {
                itemSelector.CurrentItem = itemSelector.MaxItems;
                itemSelector.MinusButton_Click(null, null);
            }

        }




        public System.Windows.Forms.Control[] GetPages()
        {
            // The order and count of this array must match GetNames, because position i in one
            // labels position i in the other. There are seven pages, with Page5 placed before
            // Page3.
            return new Control[]{Page1, Page2
                                   ,Page2b
                                   ,Page5,Page3, Page6,
                                   PageSuma};
        }

        public string[] GetNames()
        {
            // Each label pairs by index with GetPages, for example "Wykresy" with Page6.
            return new string[]{"Dane badania", "Biometria płodu", "Anatomia płodu", "Ocena serca",
                                "Kosmówka, ocena przydatków i szyjki macicy", "Wykresy",
                                PageSuma.tytul};
        }

        public void ConnectData(AbstractDataModule data)
        {
            // Four selectors share the PLODY list, so they move through the same fetus records.
            // The chorion selector uses its own list.
            Page2.PlodSelector.Connect(Page2, typeof(PlodDataModule), data, (DataList)data[Ciaza15DataModule.PLODY_KEY]);
            Page2b.PlodSelector.Connect(Page2b, typeof(PlodDataModule), data, (DataList)data[Ciaza15DataModule.PLODY_KEY]);
            Page3.KosmowkaSelector.Connect(Page3.Kosmowka, typeof(KosmowkaDataModule), data, (DataList)data[Ciaza15DataModule.KOSMOWKI_KEY]);
            Page3.PrzeplywyPlodu.PrzeplywySelector.Connect(Page3.PrzeplywyPlodu, typeof(PlodDataModule), data, (DataList)data[Ciaza15DataModule.PLODY_KEY]);
            Page5.Zarodek2Selector.Connect(Page5, typeof(PlodDataModule), data, (DataList)data[Ciaza15DataModule.PLODY_KEY]);


            // Multiple pregnancy is inferred from the loaded fetus count. The explicit call after
            // it still pushes the flag to the pages when the checkbox value is unchanged and so
            // raises no CheckedChanged.
            Page1.checkBoxCiazaMnoga.Checked = Page2.PlodSelector.MaxItems > 1;
            Page1_setMultiplikators(Page2.PlodSelector.MaxItems > 1);


        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Przywraca daty i typ daty zapisane dla wybranego numeru ciazy
        /// </summary>
        private void Page1_CiazaNumerChanged(Page1 page1)
        {
            // Each of the four lookups is skipped when its table is null or has no entry for this
            // number, and that control keeps its current value.
            int key = Convert.ToInt32(page1.CiazaNumer.Value);
            if(page1.nrCiazy2DataMiesiaczki!=null)
                if (page1.nrCiazy2DataMiesiaczki.ContainsKey(key))//czy istnieje dane dla danego indeksu
                {
                    page1.OstatniaMiesiaczka.Value = (System.DateTime)page1.nrCiazy2DataMiesiaczki[key];
                }

            if (page1.nrCiazy2DataTransferu != null)
                if (page1.nrCiazy2DataTransferu.ContainsKey(key))//czy istnieje dane dla danego indeksu
                {
                    // Transfer and delivery dates are restored only when less than 300 days before
                    // now, so a date from 400 days ago is ignored. Future dates give a negative
                    // difference and are restored. The menstruation date has no age limit.
                    if ((System.DateTime.Now - (System.DateTime)page1.nrCiazy2DataTransferu[key]).TotalDays < 300)
                        page1.DataTransferu.Value = (System.DateTime)page1.nrCiazy2DataTransferu[key];
                }
            if (page1.nrCiazy2DataPorodu != null)
                if (page1.nrCiazy2DataPorodu.ContainsKey(key))//czy istnieje dane dla danego indeksu
                {
                    if ((System.DateTime.Now - (System.DateTime)page1.nrCiazy2DataPorodu[key]).TotalDays < 300)
                        page1.dataZnanaPorodu.Value = (System.DateTime)page1.nrCiazy2DataPorodu[key];
                }
            if (page1.nrCiazy2WybranyTypDaty != null)
                if (page1.nrCiazy2WybranyTypDaty.ContainsKey(key))//czy istnieje dane dla danego indeksu
                {
                    int obliczOdInt = (int)page1.nrCiazy2WybranyTypDaty[key];
                    // Stored type code 3 selects radioButton1 and code 1 selects the transfer
                    // option. Any other code falls back to the menstruation option.
                    if (obliczOdInt == 3)
                        page1.radioButton1.Checked = true;
                    else if(obliczOdInt == 1)
                        page1.radioButtonTransfer.Checked = true;
                    else
                        page1.radioButtonMiesiaczka.Checked = true;
                }
        }

        private void DlugoscSzyjki_TextChanged(object sender, EventArgs e)
        {
            double x = Page3.DlugoscSzyjki.DoubleValue;
            if (x != 0)
            {
                // The length is read as the report reads it (a dot or a comma). A box that holds
                // no length (empty, or text that is no number, so 0) leaves the chart as it is.
                double y = Page6.WykresRisk.getVal(x);
                // Old points are cleared first so the chart holds only the current length.
                // Invalidate makes the control repaint with the new point.
                Page6.WykresRisk.ClearPoints();
                Page6.WykresRisk.InsertPoint(new PointF((float)x, (float)y), "Ryzyko", 0);
                Page6.wykresRiskControl.Invalidate();
            }
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // Ciaza15Control
            //
            this.Name = "Ciaza15Control";
            this.Size = new System.Drawing.Size(672, 528);

        }
        #endregion





        /// <summary>
        /// Sums the per-panel results of sumaWeek with Point.Offset, adding X to X and Y to Y
        /// across the five biometry panels.
        /// </summary>
        private void CRL_TextChanged(object sender, EventArgs e)
        {

            Point bpdPanelWeek = Printing.FunHelp.sumaWeek(Page2.BPDPanel);
            Point acPanelWeek = Printing.FunHelp.sumaWeek(Page2.ACPanel);
            Point hcPanelWeek = Printing.FunHelp.sumaWeek(Page2.HCPanel);
            Point flPanelWeek = Printing.FunHelp.sumaWeek(Page2.FLPanel);
            Point crlPanelWeek = Printing.FunHelp.sumaWeek(Page2.CRLPanel);

            Point suma = new Point(0, 0);
            suma.Offset(bpdPanelWeek);
            suma.Offset(acPanelWeek);
            suma.Offset(hcPanelWeek);
            suma.Offset(flPanelWeek);
            suma.Offset(crlPanelWeek);



            int sumaDni = suma.X;
            // With no contributing days, the indicator is hidden and the date cleared. The method
            // returns early, so the CRL, FHR and DVPIV norms are not refreshed in that case.
            Page2.normDrawCRL.Visible = sumaDni > 0;
            if (sumaDni <= 0)
            {
                Page2.TerminCRL.Text = "";
                return;
            }


            // The CRL-based due date counts 280 days from the exam date, minus the gestational age
            // summed over the checked biometry panels. sumaWeek returns that age in days
            // in X and the number of contributing measurements in Y, so this is an average.
            // Example: two panels giving 70 and 76 days mean 73, so the date is exam + 280 - 73 =
            // exam + 207 days.
            DateTime terminCRL = Page1.Opis.DataBadania.Value;
            terminCRL = terminCRL.AddDays(280);
            // This is integer division truncating toward zero, so 145 days over 2 panels gives 72,
            // not 72.5. It relies on Y being nonzero whenever X is positive.
            terminCRL = terminCRL.AddDays(-sumaDni / suma.Y);
            Page2.TerminCRL.Text = terminCRL.ToShortDateString();

            int maska = Printing.FunHelp.findSelectedCheckBoxes(Page2.CRLPanel);
            // Weeks are turned into days for the lookup, so 12 weeks gives 84. The mask reflects
            // which boxes in CRLPanel are checked.
            GA_Mean_5_95 CRLNorma = Printing.FunHelp.ObliczCRL_NEW2014_for_Norm(Page1.Weeks * 7, maska);
            Printing.FunHelp.updateNorm(Page2.normDrawCRL, Page2.CRL.DoubleValue, CRLNorma);
            // FHR and DVPIV norms are keyed by CRL, so they are refreshed here to stay current
            // when only CRL changes.
            Printing.FunHelp.updateFHRNorm(Page2.CRL.DoubleValue, Page2b.ASP.DoubleValue, Page2b.normDrawFHR);

            Printing.FunHelp.updateDVPIVNorm(Page2.CRL.DoubleValue, Page2b.DVPIV.DoubleValue, Page2b.normDrawDVPIV);
            Page2b.normDrawDVPIV.Visible = Page2b.checkBoxPZyla.Checked;
        }

    
    }
}
