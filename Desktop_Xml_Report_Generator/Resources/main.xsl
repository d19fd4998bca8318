<?xml version="1.0" encoding="utf-8"?>
<!-- The report: HtmlBuilder runs this once for the global choices, once for each chosen
     substructure and once for each chosen superstructure, and joins the HTML fragments.
     Element names are printed raw; PostProcessor turns them into labels. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="no" omit-xml-declaration="yes"/>

  <xsl:param name="ProjectInfoIDString" select="''"/>
  <xsl:param name="ControlInfoIDString" select="''"/>
  <xsl:param name="PileGeoIDString" select="''"/>
  <xsl:param name="PileGroupIDString" select="''"/>
  <xsl:param name="SoilCurveIDString" select="''"/>
  <xsl:param name="PierGeoIDString" select="''"/>
  <xsl:param name="LoadDataIDString" select="''"/>
  <xsl:param name="LoadCombIDString" select="''"/>
  <xsl:param name="LoadResultsIDString" select="''"/>
  <xsl:param name="InteractionDiagramDataIDString" select="''"/>
  <xsl:param name="OutputSummaryIDString" select="''"/>
  <xsl:param name="SuperstructureIDString" select="''"/>
  <xsl:param name="PileGeoSVGIncs" select="''"/>
  <xsl:param name="PierGeoSVGIncs" select="''"/>
  <xsl:param name="InteractionDiagramDataSVGIncs" select="''"/>
  <xsl:param name="Substructure" select="''"/>
  <xsl:param name="xmlFileName" select="''"/>

  <!-- A selector is the number after its letter code: the letters that follow the digits are
       turned into '!' and the digits before the first '!' are read; no number reads as 0. -->
  <xsl:variable name="letters" select="'ABCDEFGHIJKLMNOPQRSTUVWXYZ'"/>
  <xsl:variable name="stops" select="'!!!!!!!!!!!!!!!!!!!!!!!!!!'"/>

  <xsl:template match="/">
    <xsl:variable name="model" select="/*/MODEL_INFO"/>
    <xsl:if test="starts-with(substring-after($ProjectInfoIDString, 'CD'), '1')">
      <xsl:apply-templates select="$model/PROJECT_INFO" mode="section">
        <xsl:with-param name="level" select="2"/>
      </xsl:apply-templates>
    </xsl:if>
    <xsl:if test="starts-with(substring-after($ControlInfoIDString, 'CD'), '1')">
      <xsl:apply-templates select="$model/CONTROL_INFO" mode="section">
        <xsl:with-param name="level" select="2"/>
      </xsl:apply-templates>
    </xsl:if>
    <xsl:apply-templates select="$model/SUBSTRUCTURE[@number = $Substructure]" mode="substructure"/>
    <xsl:if test="$SuperstructureIDString != ''">
      <xsl:variable name="Y" select="number(concat('0', substring-before(translate(concat(substring-after($SuperstructureIDString, 'Y'), '!'), $letters, $stops), '!')))"/>
      <xsl:variable name="bits" select="substring-after($SuperstructureIDString, 'CD')"/>
      <xsl:for-each select="$model/SUPERSTRUCTURE[$Y = 0 or @number = $Y]">
        <xsl:variable name="body">
          <xsl:if test="substring($bits, 1, 1) = '1'">
            <xsl:apply-templates select="SPAN_GEOMETRY" mode="section"/>
          </xsl:if>
          <xsl:if test="substring($bits, 2, 1) = '1'">
            <xsl:apply-templates select="BEARING_PADS" mode="section"/>
          </xsl:if>
        </xsl:variable>
        <xsl:if test="string($body) != ''">
          <div class="structure">
            <h2>SUPERSTRUCTURE <xsl:value-of select="@number"/></h2>
            <xsl:copy-of select="$body"/>
          </div>
        </xsl:if>
      </xsl:for-each>
    </xsl:if>
  </xsl:template>

  <xsl:template match="SUBSTRUCTURE" mode="substructure">
    <xsl:variable name="pileGeoText" select="substring(substring-after($PileGeoIDString, 'CD'), 1, 1) = '1'"/>
    <xsl:variable name="pileGeoSVG" select="contains(concat(',', $PileGeoSVGIncs), concat(',', $Substructure, ','))"/>
    <xsl:variable name="pileGeoS" select="number(concat('0', substring-before(translate(concat(substring-after($PileGeoIDString, 'S'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="pileGroupP" select="number(concat('0', substring-before(translate(concat(substring-after($PileGroupIDString, 'P'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="soilCurveP" select="number(concat('0', substring-before(translate(concat(substring-after($SoilCurveIDString, 'P'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="pierGeoText" select="substring(substring-after($PierGeoIDString, 'CD'), 1, 1) = '1'"/>
    <xsl:variable name="pierGeoSVG" select="contains(concat(',', $PierGeoSVGIncs), concat(',', $Substructure, ','))"/>
    <xsl:variable name="pierGeoS" select="number(concat('0', substring-before(translate(concat(substring-after($PierGeoIDString, 'S'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="loadDataL" select="number(concat('0', substring-before(translate(concat(substring-after($LoadDataIDString, 'L'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="resultsL" select="number(concat('0', substring-before(translate(concat(substring-after($LoadResultsIDString, 'L'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="resultsP" select="number(concat('0', substring-before(translate(concat(substring-after($LoadResultsIDString, 'P'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="resultsT" select="number(concat('0', substring-before(translate(concat(substring-after($LoadResultsIDString, 'T'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="resultsC" select="number(concat('0', substring-before(translate(concat(substring-after($LoadResultsIDString, 'C'), '!'), $letters, $stops), '!')))"/>
    <xsl:variable name="diagramText" select="substring(substring-after($InteractionDiagramDataIDString, 'CD'), 1, 1) = '1'"/>
    <xsl:variable name="diagramSVG" select="contains(concat(',', $InteractionDiagramDataSVGIncs), concat(',', $Substructure, ','))"/>
    <xsl:variable name="diagramD" select="number(concat('0', substring-before(translate(concat(substring-after($InteractionDiagramDataIDString, 'D'), '!'), $letters, $stops), '!')))"/>

    <xsl:variable name="body">
      <xsl:if test="$pileGeoText or $pileGeoSVG">
        <xsl:apply-templates select="PILE_GEOMETRY" mode="section">
          <xsl:with-param name="skip" select="PILE_GEOMETRY/*[not($pileGeoText)] | PILE_GEOMETRY/SEGMENT[$pileGeoS != 0 and position() != $pileGeoS]"/>
          <xsl:with-param name="list" select="'|SHAPE|WIDTH|DEPTH|LENGTH|MATERIAL|'"/>
          <xsl:with-param name="bits" select="substring-after($PileGeoIDString, 'CB')"/>
          <xsl:with-param name="drawing">
            <xsl:if test="$pileGeoSVG">
              <xsl:value-of select="concat($xmlFileName, '_PileXSection', $Substructure, '_d', 1 + $pileGeoS)"/>
            </xsl:if>
          </xsl:with-param>
        </xsl:apply-templates>
      </xsl:if>
      <xsl:if test="substring(substring-after($PileGroupIDString, 'CD'), 1, 1) = '1'">
        <xsl:apply-templates select="PILE_GROUP" mode="section">
          <xsl:with-param name="skip" select="PILE_GROUP/*/PILE[$pileGroupP != 0 and not(@number = ../../PILE_COORDINATES/PILE[$pileGroupP]/@number)]"/>
          <xsl:with-param name="list" select="'|X_GRID_SPACINGS|Y_GRID_SPACINGS|PILE_COORDINATES|MISSING_PILES|PILE_SETS|PILE_TO_CAP_FIXITY|PILE_TIP_STIFFNESS|TIP_SPRING_OPTION|P_MULTIPLIERS|PY_MULTIPLIERS|AXIAL_EFFICIENCY|ORIENTATION|PILE_ELEMENT_SEGMENTS|PILE_CAP|'"/>
          <xsl:with-param name="bits" select="substring-after($PileGroupIDString, 'CB')"/>
        </xsl:apply-templates>
      </xsl:if>
      <xsl:if test="substring(substring-after($SoilCurveIDString, 'CD'), 1, 1) = '1'">
        <xsl:variable name="piles" select="SOIL_CURVE_DATA/*/PILE[not(@number = ../preceding-sibling::*/PILE/@number)]"/>
        <xsl:apply-templates select="SOIL_CURVE_DATA" mode="section">
          <xsl:with-param name="skip" select="SOIL_CURVE_DATA/*/PILE[$soilCurveP != 0 and not(@number = $piles[$soilCurveP]/@number)]"/>
          <xsl:with-param name="list" select="'|P-Y_CURVE|T-Z_CURVE|Q-Z_CURVE|T-THETA_CURVE|SOIL_INPUT_DATA|SOIL_BEHAVIOR|SOIL_SET|LAYER|'"/>
          <xsl:with-param name="bits" select="substring-after($SoilCurveIDString, 'CB')"/>
        </xsl:apply-templates>
      </xsl:if>
      <xsl:if test="$pierGeoText or $pierGeoSVG">
        <xsl:apply-templates select="PIER_GEOMETRY" mode="section">
          <xsl:with-param name="skip" select="PIER_GEOMETRY/*[not($pierGeoText)] | PIER_GEOMETRY/CROSS-SECTIONS/SEGMENT[$pierGeoS != 0 and position() != $pierGeoS]"/>
          <xsl:with-param name="list" select="'|NUM_COLUMNS|COLUMN_SPACING|PIER_CAP|CROSS-SECTIONS|MATERIAL_PROPS|PIER_MEMBER_CONNECTIVITY|'"/>
          <xsl:with-param name="bits" select="substring-after($PierGeoIDString, 'CB')"/>
          <xsl:with-param name="drawing">
            <xsl:if test="$pierGeoSVG">
              <xsl:value-of select="concat($xmlFileName, '_PierXSection', $Substructure, '_d', 1 + $pierGeoS)"/>
            </xsl:if>
          </xsl:with-param>
        </xsl:apply-templates>
      </xsl:if>
      <xsl:if test="substring(substring-after($LoadDataIDString, 'CD'), 1, 1) = '1'">
        <xsl:apply-templates select="LOAD_CASE_DATA" mode="section">
          <xsl:with-param name="skip" select="LOAD_CASE_DATA//*[$loadDataL != 0 and @case != $loadDataL]"/>
          <xsl:with-param name="list" select="'|LOAD_FACTORS|DYN_LOAD|CONCENTRATED_MASS|CONCENTRATED_DAMPER|LOAD_VALUES|'"/>
          <xsl:with-param name="bits" select="substring-after($LoadDataIDString, 'CB')"/>
        </xsl:apply-templates>
      </xsl:if>
      <xsl:if test="substring(substring-after($LoadCombIDString, 'CD'), 1, 1) = '1'">
        <xsl:apply-templates select="//LOAD_COMBINATION" mode="section"/>
      </xsl:if>
      <xsl:if test="substring(substring-after($LoadResultsIDString, 'CD'), 1, 1) = '1'">
        <xsl:apply-templates select="LOAD_CASE_RESULTS" mode="section">
          <xsl:with-param name="skip" select="LOAD_CASE_RESULTS/LOAD_CASE[$resultsL != 0 and position() != $resultsL]
            | LOAD_CASE_RESULTS/LOAD_CASE/TIME_STEP[$resultsT != 0 and position() != $resultsT]
            | LOAD_CASE_RESULTS/LOAD_CASE/TIME_STEP/*/PILE[$resultsP != 0 and position() != $resultsP]
            | LOAD_CASE_RESULTS/LOAD_CASE/TIME_STEP/STRUCTURE_INTERNAL_FORCES/*[$resultsC != 0 and position() != $resultsC]"/>
          <xsl:with-param name="list" select="'|STRUCTURE_DISPLACEMENTS|PILE_DISPLACEMENTS|PILE_INTERNAL_FORCES|SOIL_REACTION_FORCES|BEARING_REACTIONS|BRIDGE_SPRING_FORCES|PILE_CAP_STRESSES|PILE_HEAD_MAX|PILE_MAX|STRUCTURE_INTERNAL_FORCES|STRUCTURE_COLUMNS_MAX|STRUCTURE_PIER_CAP_MAX|FREQUENCY_RESULTS|'"/>
          <xsl:with-param name="bits" select="substring-after($LoadResultsIDString, 'CB')"/>
        </xsl:apply-templates>
      </xsl:if>
      <xsl:if test="$diagramText or $diagramSVG">
        <xsl:apply-templates select="INTERACTION_DIAGRAM_DATA" mode="section">
          <xsl:with-param name="skip" select="INTERACTION_DIAGRAM_DATA/*[not($diagramText)] | INTERACTION_DIAGRAM_DATA/DIAGRAM[$diagramD != 0 and position() != $diagramD]"/>
          <xsl:with-param name="drawing">
            <xsl:if test="$diagramSVG">
              <xsl:value-of select="concat($xmlFileName, '_InteractionDiagram', $Substructure, '_d', 1 + $diagramD)"/>
            </xsl:if>
          </xsl:with-param>
        </xsl:apply-templates>
      </xsl:if>
      <xsl:if test="substring(substring-after($OutputSummaryIDString, 'CD'), 1, 1) = '1'">
        <xsl:apply-templates select="OUTPUT_SUMMARY" mode="section"/>
      </xsl:if>
    </xsl:variable>

    <xsl:if test="string($body) != ''">
      <div class="structure">
        <h2>SUBSTRUCTURE <xsl:value-of select="@number"/></h2>
        <xsl:copy-of select="$body"/>
      </div>
    </xsl:if>
  </xsl:template>

  <!-- A heading, a table of the children that hold only text, then the children that hold
       elements, each as a nested section. Children in skip are left out, and so is a child named
       in list whose bit (its place in list) is not 1. -->
  <xsl:template match="*" mode="section">
    <xsl:param name="level" select="3"/>
    <xsl:param name="skip" select="/.."/>
    <xsl:param name="list" select="''"/>
    <xsl:param name="bits" select="''"/>
    <xsl:param name="drawing" select="''"/>
    <xsl:variable name="children" select="*[count(. | $skip) != count($skip)]
      [not(contains($list, concat('|', name(), '|')))
       or substring($bits, 1 + string-length(substring-before($list, concat('|', name(), '|')))
                           - string-length(translate(substring-before($list, concat('|', name(), '|')), '|', '')), 1) = '1']"/>
    <div class="section">
      <xsl:element name="h{$level * ($level &lt; 6) + 6 * ($level &gt;= 6)}">
        <xsl:apply-templates select="." mode="label"/>
      </xsl:element>
      <xsl:if test="$children[not(*)]">
        <table class="table table-sm reportTable">
          <xsl:for-each select="$children[not(*)]">
            <tr>
              <td class="name"><xsl:apply-templates select="." mode="label"/></td>
              <td class="value"><xsl:value-of select="."/></td>
            </tr>
          </xsl:for-each>
        </table>
      </xsl:if>
      <xsl:if test="$drawing != ''">
        <img class="drawing" src="{$drawing}.svg"/>
      </xsl:if>
      <xsl:apply-templates select="$children[*]" mode="section">
        <xsl:with-param name="level" select="$level + 1"/>
        <xsl:with-param name="skip" select="$skip"/>
        <xsl:with-param name="list" select="$list"/>
        <xsl:with-param name="bits" select="$bits"/>
      </xsl:apply-templates>
    </div>
  </xsl:template>

  <!-- The element's name, with its number or load case after it where it has one. -->
  <xsl:template match="*" mode="label">
    <xsl:value-of select="name()"/>
    <xsl:if test="@number | @case">
      <xsl:value-of select="concat(' ', (@number | @case)[1])"/>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
