namespace SynchronizatorECommerce2Ksiegowy
{
    partial class TabyKonfiguracji
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.zakladki = new System.Windows.Forms.TabControl();
            this.zakladkaOgolne = new System.Windows.Forms.TabPage();
            this.panelOgolne = new System.Windows.Forms.FlowLayoutPanel();
            this.TypSklepu = new Evrotec.CustomComboBox();
            this.ModulyKsiegowe = new Evrotec.CustomCheckBoxComboBox();
            this.UstawieniaSynchronizacji = new Evrotec.CustomCheckBoxComboBox();
            this.SciezkaNaDyskuDoKataloguZeZdjeciami = new Evrotec.CustomTextBox();
            this.SciezkaNaDyskuDoKataloguZPlikami = new Evrotec.CustomTextBox();
            this.SciezkiSzukaniaPlikow = new Evrotec.CustomTextBox();
            this.DelimiterWNazwachZdjec = new Evrotec.CustomTextBox();
            this.UzywajKazdegoZnakuJakoSeparatora = new Evrotec.CustomComboBox();
            this.EksportowanieZdjecZSystemuKsiegowegoNaSklep = new Evrotec.CustomComboBox();
            this.Uwagi = new Evrotec.CustomTextBox();
            this.PrefixZamówienZeSklepu = new Evrotec.CustomTextBox();
            this.PoczatkowaWartoscNumeratoraKlientow = new Evrotec.CustomTextBox();
            this.PrzestanImportowacPoBledzie = new Evrotec.CustomComboBox();
            this.PobierajWszystkieZamowienia = new Evrotec.CustomComboBox();
            this.DodajTowaryDoZamowieniaZZerowaCena = new Evrotec.CustomComboBox();
            this.CzyMozeDzialacWWieluWatkach = new Evrotec.CustomComboBox();
            this.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu = new Evrotec.CustomComboBox();
            this.CzasOczekiwaniaNaOdpowiedzSklepu = new Evrotec.CustomTextBox();
            this.PoleDoIndexuMalaPaczka = new Evrotec.CustomComboBox();
            this.UsunDomyslneOpisyZERP = new Evrotec.CustomComboBox();
            this.CzyAktywneLaczenieProduktow = new Evrotec.CustomComboBox();
            this.PoCzymLaczycDane = new Evrotec.CustomComboBox();
            this.panelPrzyciskow = new System.Windows.Forms.Panel();
            this.btnZapisz = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.zakladki.SuspendLayout();
            this.zakladkaOgolne.SuspendLayout();
            this.panelOgolne.SuspendLayout();
            this.panelPrzyciskow.SuspendLayout();
            this.SuspendLayout();
            // 
            // zakladki
            // 
            this.zakladki.Controls.Add(this.zakladkaOgolne);
            this.zakladki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zakladki.Location = new System.Drawing.Point(0, 0);
            this.zakladki.Name = "zakladki";
            this.zakladki.SelectedIndex = 0;
            this.zakladki.Size = new System.Drawing.Size(824, 521);
            this.zakladki.TabIndex = 0;
            // 
            // zakladkaOgolne
            // 
            this.zakladkaOgolne.Controls.Add(this.panelOgolne);
            this.zakladkaOgolne.Name = "zakladkaOgolne";
            this.zakladkaOgolne.Text = "Ogólne";
            // 
            // panelOgolne
            // 
            this.panelOgolne.AutoScroll = true;
            this.panelOgolne.Controls.Add(this.TypSklepu);
            this.panelOgolne.Controls.Add(this.ModulyKsiegowe);
            this.panelOgolne.Controls.Add(this.UstawieniaSynchronizacji);
            this.panelOgolne.Controls.Add(this.SciezkaNaDyskuDoKataloguZeZdjeciami);
            this.panelOgolne.Controls.Add(this.SciezkaNaDyskuDoKataloguZPlikami);
            this.panelOgolne.Controls.Add(this.SciezkiSzukaniaPlikow);
            this.panelOgolne.Controls.Add(this.DelimiterWNazwachZdjec);
            this.panelOgolne.Controls.Add(this.UzywajKazdegoZnakuJakoSeparatora);
            this.panelOgolne.Controls.Add(this.EksportowanieZdjecZSystemuKsiegowegoNaSklep);
            this.panelOgolne.Controls.Add(this.Uwagi);
            this.panelOgolne.Controls.Add(this.PrefixZamówienZeSklepu);
            this.panelOgolne.Controls.Add(this.PoczatkowaWartoscNumeratoraKlientow);
            this.panelOgolne.Controls.Add(this.PrzestanImportowacPoBledzie);
            this.panelOgolne.Controls.Add(this.PobierajWszystkieZamowienia);
            this.panelOgolne.Controls.Add(this.DodajTowaryDoZamowieniaZZerowaCena);
            this.panelOgolne.Controls.Add(this.CzyMozeDzialacWWieluWatkach);
            this.panelOgolne.Controls.Add(this.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu);
            this.panelOgolne.Controls.Add(this.CzasOczekiwaniaNaOdpowiedzSklepu);
            this.panelOgolne.Controls.Add(this.PoleDoIndexuMalaPaczka);
            this.panelOgolne.Controls.Add(this.UsunDomyslneOpisyZERP);
            this.panelOgolne.Controls.Add(this.CzyAktywneLaczenieProduktow);
            this.panelOgolne.Controls.Add(this.PoCzymLaczycDane);
            this.panelOgolne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOgolne.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelOgolne.Name = "panelOgolne";
            this.panelOgolne.TabIndex = 0;
            // 
            // TypSklepu
            // 
            this.TypSklepu.CustomWidth = 200;
            this.TypSklepu.IsRequired = true;
            this.TypSklepu.Label = "Moduł sklepowy";
            this.TypSklepu.Name = "TypSklepu";
            this.TypSklepu.Size = new System.Drawing.Size(430, 26);
            this.TypSklepu.TabIndex = 0;
            this.TypSklepu.ToolTip = "Moduł sklepu, który program załaduje przy następnym uruchomieniu";
            // 
            // ModulyKsiegowe
            // 
            this.ModulyKsiegowe.CustomWidth = 200;
            this.ModulyKsiegowe.Label = "Moduły księgowe";
            this.ModulyKsiegowe.Name = "ModulyKsiegowe";
            this.ModulyKsiegowe.Size = new System.Drawing.Size(430, 26);
            this.ModulyKsiegowe.TabIndex = 1;
            this.ModulyKsiegowe.ToolTip = "Moduły systemów księgowych, które program załaduje przy następnym uruchomieniu";
            // 
            // UstawieniaSynchronizacji
            // 
            this.UstawieniaSynchronizacji.CustomWidth = 200;
            this.UstawieniaSynchronizacji.Label = "Opcje synchronizacji";
            this.UstawieniaSynchronizacji.Name = "UstawieniaSynchronizacji";
            this.UstawieniaSynchronizacji.Size = new System.Drawing.Size(430, 26);
            this.UstawieniaSynchronizacji.TabIndex = 2;
            this.UstawieniaSynchronizacji.ToolTip = "Czynności wykonywane przyciskiem synchronizacji";
            // 
            // SciezkaNaDyskuDoKataloguZeZdjeciami
            // 
            this.SciezkaNaDyskuDoKataloguZeZdjeciami.CustomWidth = 200;
            this.SciezkaNaDyskuDoKataloguZeZdjeciami.IsPath = true;
            this.SciezkaNaDyskuDoKataloguZeZdjeciami.Label = "Katalog ze zdjęciami";
            this.SciezkaNaDyskuDoKataloguZeZdjeciami.Name = "SciezkaNaDyskuDoKataloguZeZdjeciami";
            this.SciezkaNaDyskuDoKataloguZeZdjeciami.Size = new System.Drawing.Size(430, 26);
            this.SciezkaNaDyskuDoKataloguZeZdjeciami.TabIndex = 3;
            // 
            // SciezkaNaDyskuDoKataloguZPlikami
            // 
            this.SciezkaNaDyskuDoKataloguZPlikami.CustomWidth = 200;
            this.SciezkaNaDyskuDoKataloguZPlikami.IsPath = true;
            this.SciezkaNaDyskuDoKataloguZPlikami.Label = "Katalog z plikami";
            this.SciezkaNaDyskuDoKataloguZPlikami.Name = "SciezkaNaDyskuDoKataloguZPlikami";
            this.SciezkaNaDyskuDoKataloguZPlikami.Size = new System.Drawing.Size(430, 26);
            this.SciezkaNaDyskuDoKataloguZPlikami.TabIndex = 4;
            // 
            // SciezkiSzukaniaPlikow
            // 
            this.SciezkiSzukaniaPlikow.CustomWidth = 200;
            this.SciezkiSzukaniaPlikow.Label = "Ścieżki szukania plików";
            this.SciezkiSzukaniaPlikow.Name = "SciezkiSzukaniaPlikow";
            this.SciezkiSzukaniaPlikow.Size = new System.Drawing.Size(430, 26);
            this.SciezkiSzukaniaPlikow.TabIndex = 5;
            this.SciezkiSzukaniaPlikow.TextLength = 1000;
            this.SciezkiSzukaniaPlikow.ToolTip = "Katalogi oddzielone znakiem ;";
            // 
            // DelimiterWNazwachZdjec
            // 
            this.DelimiterWNazwachZdjec.CustomWidth = 200;
            this.DelimiterWNazwachZdjec.DefaultValue = "_";
            this.DelimiterWNazwachZdjec.Label = "Separator w nazwach zdjęć";
            this.DelimiterWNazwachZdjec.Name = "DelimiterWNazwachZdjec";
            this.DelimiterWNazwachZdjec.Size = new System.Drawing.Size(430, 26);
            this.DelimiterWNazwachZdjec.TabIndex = 6;
            this.DelimiterWNazwachZdjec.TextLength = 10;
            // 
            // UzywajKazdegoZnakuJakoSeparatora
            // 
            this.UzywajKazdegoZnakuJakoSeparatora.CustomWidth = 200;
            this.UzywajKazdegoZnakuJakoSeparatora.DefaultValue = "0";
            this.UzywajKazdegoZnakuJakoSeparatora.Label = "Każdy znak separatora osobno";
            this.UzywajKazdegoZnakuJakoSeparatora.Name = "UzywajKazdegoZnakuJakoSeparatora";
            this.UzywajKazdegoZnakuJakoSeparatora.Size = new System.Drawing.Size(430, 26);
            this.UzywajKazdegoZnakuJakoSeparatora.TabIndex = 7;
            // 
            // EksportowanieZdjecZSystemuKsiegowegoNaSklep
            // 
            this.EksportowanieZdjecZSystemuKsiegowegoNaSklep.CustomWidth = 200;
            this.EksportowanieZdjecZSystemuKsiegowegoNaSklep.DefaultValue = "0";
            this.EksportowanieZdjecZSystemuKsiegowegoNaSklep.Label = "Zdjęcia z systemu księgowego";
            this.EksportowanieZdjecZSystemuKsiegowegoNaSklep.Name = "EksportowanieZdjecZSystemuKsiegowegoNaSklep";
            this.EksportowanieZdjecZSystemuKsiegowegoNaSklep.Size = new System.Drawing.Size(430, 26);
            this.EksportowanieZdjecZSystemuKsiegowegoNaSklep.TabIndex = 8;
            // 
            // Uwagi
            // 
            this.Uwagi.CustomWidth = 200;
            this.Uwagi.DefaultValue = "{UWAGI_KLIENTA}";
            this.Uwagi.Label = "Uwagi dokumentu";
            this.Uwagi.Name = "Uwagi";
            this.Uwagi.Size = new System.Drawing.Size(430, 26);
            this.Uwagi.TabIndex = 9;
            this.Uwagi.TextLength = 1000;
            this.Uwagi.ToolTip = "Wzór uwag: {TYP_DOKUMENTU} {PŁATNOŚĆ} {FORMA_DOSTAWY} {UWAGI_KLIENTA}\\n{NUMER_ZAMOWIENIA} {ADRES_SKLEPU} {ADRES_DOSTAWY} {ADRES_DOSTAWY_NAZWA}";
            // 
            // PrefixZamówienZeSklepu
            // 
            this.PrefixZamówienZeSklepu.CustomWidth = 200;
            this.PrefixZamówienZeSklepu.Label = "Prefiks zamówień ze sklepu";
            this.PrefixZamówienZeSklepu.Name = "PrefixZamówienZeSklepu";
            this.PrefixZamówienZeSklepu.Size = new System.Drawing.Size(430, 26);
            this.PrefixZamówienZeSklepu.TabIndex = 10;
            this.PrefixZamówienZeSklepu.TextLength = 20;
            // 
            // PoczatkowaWartoscNumeratoraKlientow
            // 
            this.PoczatkowaWartoscNumeratoraKlientow.CustomWidth = 200;
            this.PoczatkowaWartoscNumeratoraKlientow.DefaultValue = "1";
            this.PoczatkowaWartoscNumeratoraKlientow.IsDecimal = true;
            this.PoczatkowaWartoscNumeratoraKlientow.Label = "Początek numeracji klientów";
            this.PoczatkowaWartoscNumeratoraKlientow.Name = "PoczatkowaWartoscNumeratoraKlientow";
            this.PoczatkowaWartoscNumeratoraKlientow.Size = new System.Drawing.Size(430, 26);
            this.PoczatkowaWartoscNumeratoraKlientow.TabIndex = 11;
            this.PoczatkowaWartoscNumeratoraKlientow.TextLength = 10;
            // 
            // PrzestanImportowacPoBledzie
            // 
            this.PrzestanImportowacPoBledzie.CustomWidth = 200;
            this.PrzestanImportowacPoBledzie.DefaultValue = "0";
            this.PrzestanImportowacPoBledzie.Label = "Przerwij import po błędzie";
            this.PrzestanImportowacPoBledzie.Name = "PrzestanImportowacPoBledzie";
            this.PrzestanImportowacPoBledzie.Size = new System.Drawing.Size(430, 26);
            this.PrzestanImportowacPoBledzie.TabIndex = 12;
            // 
            // PobierajWszystkieZamowienia
            // 
            this.PobierajWszystkieZamowienia.CustomWidth = 200;
            this.PobierajWszystkieZamowienia.DefaultValue = "0";
            this.PobierajWszystkieZamowienia.Label = "Pobieraj wszystkie zamówienia";
            this.PobierajWszystkieZamowienia.Name = "PobierajWszystkieZamowienia";
            this.PobierajWszystkieZamowienia.Size = new System.Drawing.Size(430, 26);
            this.PobierajWszystkieZamowienia.TabIndex = 13;
            // 
            // DodajTowaryDoZamowieniaZZerowaCena
            // 
            this.DodajTowaryDoZamowieniaZZerowaCena.CustomWidth = 200;
            this.DodajTowaryDoZamowieniaZZerowaCena.DefaultValue = "0";
            this.DodajTowaryDoZamowieniaZZerowaCena.Label = "Towary z zerową ceną w zamówieniu";
            this.DodajTowaryDoZamowieniaZZerowaCena.Name = "DodajTowaryDoZamowieniaZZerowaCena";
            this.DodajTowaryDoZamowieniaZZerowaCena.Size = new System.Drawing.Size(430, 26);
            this.DodajTowaryDoZamowieniaZZerowaCena.TabIndex = 14;
            // 
            // CzyMozeDzialacWWieluWatkach
            // 
            this.CzyMozeDzialacWWieluWatkach.CustomWidth = 200;
            this.CzyMozeDzialacWWieluWatkach.DefaultValue = "0";
            this.CzyMozeDzialacWWieluWatkach.Label = "Praca w tle (osobny wątek)";
            this.CzyMozeDzialacWWieluWatkach.Name = "CzyMozeDzialacWWieluWatkach";
            this.CzyMozeDzialacWWieluWatkach.Size = new System.Drawing.Size(430, 26);
            this.CzyMozeDzialacWWieluWatkach.TabIndex = 15;
            // 
            // PakowaćPlikiPrzedWysłaniemNaSerwerSklepu
            // 
            this.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu.CustomWidth = 200;
            this.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu.DefaultValue = "0";
            this.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu.Label = "Pakuj pliki przed wysłaniem";
            this.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu.Name = "PakowaćPlikiPrzedWysłaniemNaSerwerSklepu";
            this.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu.Size = new System.Drawing.Size(430, 26);
            this.PakowaćPlikiPrzedWysłaniemNaSerwerSklepu.TabIndex = 16;
            // 
            // CzasOczekiwaniaNaOdpowiedzSklepu
            // 
            this.CzasOczekiwaniaNaOdpowiedzSklepu.CustomWidth = 200;
            this.CzasOczekiwaniaNaOdpowiedzSklepu.IsDecimal = true;
            this.CzasOczekiwaniaNaOdpowiedzSklepu.Label = "Czas oczekiwania na sklep";
            this.CzasOczekiwaniaNaOdpowiedzSklepu.Name = "CzasOczekiwaniaNaOdpowiedzSklepu";
            this.CzasOczekiwaniaNaOdpowiedzSklepu.Size = new System.Drawing.Size(430, 26);
            this.CzasOczekiwaniaNaOdpowiedzSklepu.TabIndex = 17;
            this.CzasOczekiwaniaNaOdpowiedzSklepu.TextLength = 10;
            // 
            // PoleDoIndexuMalaPaczka
            // 
            this.PoleDoIndexuMalaPaczka.CustomWidth = 200;
            this.PoleDoIndexuMalaPaczka.Label = "Indeks towaru w cenach i stanach";
            this.PoleDoIndexuMalaPaczka.Name = "PoleDoIndexuMalaPaczka";
            this.PoleDoIndexuMalaPaczka.Size = new System.Drawing.Size(430, 26);
            this.PoleDoIndexuMalaPaczka.TabIndex = 18;
            // 
            // UsunDomyslneOpisyZERP
            // 
            this.UsunDomyslneOpisyZERP.CustomWidth = 200;
            this.UsunDomyslneOpisyZERP.DefaultValue = "0";
            this.UsunDomyslneOpisyZERP.Label = "Usuń domyślne opisy z ERP";
            this.UsunDomyslneOpisyZERP.Name = "UsunDomyslneOpisyZERP";
            this.UsunDomyslneOpisyZERP.Size = new System.Drawing.Size(430, 26);
            this.UsunDomyslneOpisyZERP.TabIndex = 19;
            // 
            // CzyAktywneLaczenieProduktow
            // 
            this.CzyAktywneLaczenieProduktow.CustomWidth = 200;
            this.CzyAktywneLaczenieProduktow.DefaultValue = "0";
            this.CzyAktywneLaczenieProduktow.Label = "Łącz towary z kilku modułów";
            this.CzyAktywneLaczenieProduktow.Name = "CzyAktywneLaczenieProduktow";
            this.CzyAktywneLaczenieProduktow.Size = new System.Drawing.Size(430, 26);
            this.CzyAktywneLaczenieProduktow.TabIndex = 20;
            // 
            // PoCzymLaczycDane
            // 
            this.PoCzymLaczycDane.CustomWidth = 200;
            this.PoCzymLaczycDane.DefaultValue = "0";
            this.PoCzymLaczycDane.Label = "Łącz towary po";
            this.PoCzymLaczycDane.Name = "PoCzymLaczycDane";
            this.PoCzymLaczycDane.Size = new System.Drawing.Size(430, 26);
            this.PoCzymLaczycDane.TabIndex = 21;
            // 
            // panelPrzyciskow
            // 
            this.panelPrzyciskow.Controls.Add(this.btnAnuluj);
            this.panelPrzyciskow.Controls.Add(this.btnZapisz);
            this.panelPrzyciskow.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPrzyciskow.Location = new System.Drawing.Point(0, 521);
            this.panelPrzyciskow.Name = "panelPrzyciskow";
            this.panelPrzyciskow.Size = new System.Drawing.Size(824, 36);
            this.panelPrzyciskow.TabIndex = 1;
            // 
            // btnZapisz
            // 
            this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapisz.Location = new System.Drawing.Point(656, 6);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(75, 23);
            this.btnZapisz.TabIndex = 0;
            this.btnZapisz.Text = "Zapisz";
            this.btnZapisz.UseVisualStyleBackColor = true;
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(737, 6);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // TabyKonfiguracji
            // 
            this.AcceptButton = this.btnZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(824, 557);
            this.Controls.Add(this.zakladki);
            this.Controls.Add(this.panelPrzyciskow);
            this.MinimizeBox = false;
            this.Name = "TabyKonfiguracji";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Konfiguracja";
            this.zakladki.ResumeLayout(false);
            this.zakladkaOgolne.ResumeLayout(false);
            this.panelOgolne.ResumeLayout(false);
            this.panelPrzyciskow.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl zakladki;
        private System.Windows.Forms.TabPage zakladkaOgolne;
        private System.Windows.Forms.FlowLayoutPanel panelOgolne;
        private Evrotec.CustomComboBox TypSklepu;
        private Evrotec.CustomCheckBoxComboBox ModulyKsiegowe;
        private Evrotec.CustomCheckBoxComboBox UstawieniaSynchronizacji;
        private Evrotec.CustomTextBox SciezkaNaDyskuDoKataloguZeZdjeciami;
        private Evrotec.CustomTextBox SciezkaNaDyskuDoKataloguZPlikami;
        private Evrotec.CustomTextBox SciezkiSzukaniaPlikow;
        private Evrotec.CustomTextBox DelimiterWNazwachZdjec;
        private Evrotec.CustomComboBox UzywajKazdegoZnakuJakoSeparatora;
        private Evrotec.CustomComboBox EksportowanieZdjecZSystemuKsiegowegoNaSklep;
        private Evrotec.CustomTextBox Uwagi;
        private Evrotec.CustomTextBox PrefixZamówienZeSklepu;
        private Evrotec.CustomTextBox PoczatkowaWartoscNumeratoraKlientow;
        private Evrotec.CustomComboBox PrzestanImportowacPoBledzie;
        private Evrotec.CustomComboBox PobierajWszystkieZamowienia;
        private Evrotec.CustomComboBox DodajTowaryDoZamowieniaZZerowaCena;
        private Evrotec.CustomComboBox CzyMozeDzialacWWieluWatkach;
        private Evrotec.CustomComboBox PakowaćPlikiPrzedWysłaniemNaSerwerSklepu;
        private Evrotec.CustomTextBox CzasOczekiwaniaNaOdpowiedzSklepu;
        private Evrotec.CustomComboBox PoleDoIndexuMalaPaczka;
        private Evrotec.CustomComboBox UsunDomyslneOpisyZERP;
        private Evrotec.CustomComboBox CzyAktywneLaczenieProduktow;
        private Evrotec.CustomComboBox PoCzymLaczycDane;
        private System.Windows.Forms.Panel panelPrzyciskow;
        private System.Windows.Forms.Button btnZapisz;
        private System.Windows.Forms.Button btnAnuluj;
    }
}
