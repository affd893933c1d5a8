CREATE TABLE FEFactura (
  EmpresaId bigint,
  FEFechaAlta timestamp,
  FECabId bigint,
  FEIDDocTipoCFE smallint,
  FEIDDocSerie char(2),
  FEIDDocNro integer,
  FECabEstadoFactura char(2),
  FECabFechaResumen date,
  FEFacturaEsExterna smallint,
  PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId)
);

CREATE TABLE CAESCAESUtilizados (
  EmpresaId bigint,
  CAERucE bigint,
  CAETCFE smallint,
  CAESerie char(2),
  CAEDNro integer,
  CAEUtilizadoFecha date,
  CAEUtilizadoNro integer,
  CAEUtilizadoEstado char(1),
  CAEUtilizadoSincronizado boolean,
  PRIMARY KEY (EmpresaId, CAERucE, CAETCFE, CAESerie, CAEDNro, CAEUtilizadoFecha, CAEUtilizadoNro)
);

CREATE TABLE CAESCAESHistorico (
  EmpresaId bigint,
  CAERucE bigint,
  CAETCFE smallint,
  CAESerie char(2),
  CAEDNro integer,
  CAEHNro integer,
  PRIMARY KEY (EmpresaId, CAERucE, CAETCFE, CAESerie, CAEDNro)
);

CREATE TABLE Parametros (
  ParametroId varchar(40) PRIMARY KEY,
  ParametroValor varchar(256)
);

CREATE TABLE Resumen (
  EmpresaId bigint,
  ResumenFecha date,
  ResumenEstado char(1),
  PRIMARY KEY (EmpresaId, ResumenFecha)
);
