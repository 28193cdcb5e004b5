-- Esquema del ERP que usa el módulo de Salesforce: las tablas más simples que necesitan sus repositorios.

-- Datos maestros del ERP, que esta API lee y nunca escribe.
CREATE TABLE empresa (
    empgrupo_cod text NOT NULL,
    emp_cod      text NOT NULL,
    emp_nom      text,
    PRIMARY KEY (empgrupo_cod, emp_cod)
);

CREATE TABLE contactip (
    contactip_cod text PRIMARY KEY,
    descrip       text
);

-- Razones sociales y sus direcciones (rsocdir_cod: el siguiente número de la razón social).
CREATE TABLE rsocial (
    rsocial_cod text PRIMARY KEY,
    rsocial_nom text
);

CREATE TABLE rsocdir (
    rsocial_cod  text NOT NULL REFERENCES rsocial,
    rsocdir_cod  text NOT NULL,
    rscodir_nom  text,
    dir          text,
    cod_postal   text,
    iso_cod      text,
    provi_cod    text,
    poblac_cod   text,
    poblac_nom   text,
    telefonos    text,
    telefax      text,
    e_mail       text,
    ggmenvio_cod text,
    PRIMARY KEY (rsocial_cod, rsocdir_cod)
);

-- Clientes (clipr C) y proveedores (clipr P): comparten la numeración de ggclipr_cod en su grupo de empresas.
CREATE TABLE ggclipr (
    empgrupo_cod    text    NOT NULL,
    ggclipr_cod     integer NOT NULL,
    clipr           text    NOT NULL,
    emp_cod         text    NOT NULL,
    sf_ggclipr      text,
    ggclipr_nom     text,
    rsocial_cod     text    NOT NULL REFERENCES rsocial,
    web             text,
    portes_pd       text,
    albval_sn       text,
    detaliva_sn     text,
    tipfactalb      integer,
    gvfacnivel_cod  integer,
    n_copfactu      integer,
    n_copfaccli     integer,
    f_alta          date,
    f_baja          date,
    ncodprove       text,
    ggmenvio_cod    text,
    ggvehiculo_cod  text,
    monedas_cod     text,
    ggestado_cod    text,
    central_cod     integer,
    gatariftip_def  text,
    idiomas_cod     text,
    gvagente_cod    integer,
    ggclipr_fac     integer,
    gaunitip_pr     text,
    factutipo_cod   text,
    ggalbtip_cod    text,
    ggfacagrup_cod  text,
    modo_firma_fact text,
    rsoccondi       jsonb,
    ggcliclasi      jsonb,
    ggcliprobs      jsonb,
    PRIMARY KEY (empgrupo_cod, ggclipr_cod)
);

-- La dirección de la razón social que usa un cliente o proveedor para cada tipo (SOC, ENV, FAC, PAG, COR).
CREATE TABLE ggcliprdir (
    empgrupo_cod text    NOT NULL,
    ggclipr_cod  integer NOT NULL,
    tipo         text    NOT NULL,
    rsocial_cod  text    NOT NULL,
    rsocdir_cod  text    NOT NULL,
    PRIMARY KEY (empgrupo_cod, ggclipr_cod, tipo),
    FOREIGN KEY (rsocial_cod, rsocdir_cod) REFERENCES rsocdir ON DELETE CASCADE
);

-- Contactos de un cliente o proveedor.
CREATE TABLE rsoccontac (
    empgrupo_cod  text    NOT NULL,
    ggclipr_cod   integer NOT NULL,
    contactip_cod text    NOT NULL REFERENCES contactip,
    nombre        text    NOT NULL,
    sf_cod        text,
    telefonos     text,
    telefax       text,
    e_mail        text,
    comentario    text,
    telefmovil    text,
    rsocdir_cod   text,
    rsoccontacla  jsonb,
    PRIMARY KEY (empgrupo_cod, ggclipr_cod, contactip_cod, nombre)
);

-- Códigos de Salesforce ya usados en cada empresa, por tipo de registro (GGCLIPR, REVISION, OFERTA).
CREATE TABLE sfcodigo (
    empgrupo_cod text NOT NULL,
    emp_cod      text NOT NULL,
    tabla        text NOT NULL,
    sf_cod       text NOT NULL,
    PRIMARY KEY (empgrupo_cod, emp_cod, tabla, sf_cod)
);

-- Revisiones de las ofertas de venta (n_ofe: el siguiente número de la empresa y el tipo), con su total i_ofeext.
CREATE TABLE ggofe (
    empgrupo_cod   text    NOT NULL,
    emp_cod        text    NOT NULL,
    ggofetip_cod   text    NOT NULL,
    n_ofe          integer NOT NULL,
    n_revision     integer NOT NULL,
    sf_quote       text,
    sf_oportunidad text,
    ggclipr_cod    integer NOT NULL,
    rscodir_env    text,
    rsocdir_fac    text,
    f_ofe          date,
    ggestado_cod   text,
    su_ref_ofe     text,
    ggestcampa_cod text,
    monedas_cod    text,
    i_ofeext       numeric,
    ggofeclasi     jsonb,
    ggofeobs       jsonb,
    PRIMARY KEY (empgrupo_cod, emp_cod, ggofetip_cod, n_ofe, n_revision)
);

-- Capítulos de una revisión, numerados desde 1.
CREATE TABLE ggofecap (
    empgrupo_cod text    NOT NULL,
    emp_cod      text    NOT NULL,
    ggofetip_cod text    NOT NULL,
    n_ofe        integer NOT NULL,
    n_revision   integer NOT NULL,
    capitulo     integer NOT NULL,
    descrip      text,
    PRIMARY KEY (empgrupo_cod, emp_cod, ggofetip_cod, n_ofe, n_revision, capitulo),
    FOREIGN KEY (empgrupo_cod, emp_cod, ggofetip_cod, n_ofe, n_revision) REFERENCES ggofe ON DELETE CASCADE
);

-- Líneas de un capítulo, numeradas desde 1 en cada capítulo.
CREATE TABLE ggofelin (
    empgrupo_cod text    NOT NULL,
    emp_cod      text    NOT NULL,
    ggofetip_cod text    NOT NULL,
    n_ofe        integer NOT NULL,
    n_revision   integer NOT NULL,
    capitulo     integer NOT NULL,
    n_lin        integer NOT NULL,
    sf_ggofelin  text,
    gaart_cod    text,
    descrip      text,
    gaalmnom_cod text,
    c_uni1       numeric,
    pr_precio    numeric,
    pj_dtomed    numeric,
    i_netoext    numeric,
    obser        text,
    f_entrprev   date,
    ggofelcla    jsonb,
    ggofelobs    jsonb,
    PRIMARY KEY (empgrupo_cod, emp_cod, ggofetip_cod, n_ofe, n_revision, capitulo, n_lin),
    FOREIGN KEY (empgrupo_cod, emp_cod, ggofetip_cod, n_ofe, n_revision, capitulo) REFERENCES ggofecap ON DELETE CASCADE
);
